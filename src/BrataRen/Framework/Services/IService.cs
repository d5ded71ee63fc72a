/*
 * Core service contract with Awake, Start and Destroy. EnumServiceStatus lists those phases in
 * order, with an in-progress state before each. A bool-returning configuration delegate and an
 * obsolete provider-registration interface complete the file.
 */
namespace BrataRen.Framework.Services
{
    public delegate bool ConfigurationFunction();

    public enum EnumServiceStatus
    {
        NOT_STARTED,
        AWAKING,
        AWAKE,
        STARTING,
        STARTED,
        DESTROYING,
        DESTROYED
    }

    public interface IService
    {
        void Awake();

        void Start();

        void Destroy();
    }

    [System.Obsolete("Deprecated for GGFramework V2 implementation. Use service constructor with dependency list.")]
    public interface IHasOPDependency<TProviderType>
    {
        void RegisterProvider(TProviderType provider);
    }
}
