/*
 * Source of one extra ID, named by GetIDKey and returned by GetID.
 */
namespace BrataRen.Framework.Services.IDService
{
    public interface IIDProvider
    {
        string GetIDKey();
        string GetID();
    }
}
