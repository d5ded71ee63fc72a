namespace BrataRen.Framework.Services.DataPolicy.UI
{
    /// <summary>
    /// Owner of the consent dialogs (IGDPRControllerAware); no dialog exists outside the device.
    /// </summary>
    public class GDPRDialogController
    {
        public enum DialogType
        {
        }
    }
}
