/*
 * Binds a GDPR dialog to its GDPRDialogController, shows or hides it on request and reports its
 * DialogType; RequestShow's options default to null.
 */
using System.Collections.Generic;

namespace BrataRen.Framework.Services.DataPolicy.UI
{
    public interface IGDPRControllerAware
    {
        void SetGDPRDialogController(GDPRDialogController dialogController);
        GDPRDialogController GetGDPRDialogController();
        bool RequestShow(Dictionary<DialogOptions, object> options = null);
        bool RequestHide();
        GDPRDialogController.DialogType GetDialogType();
    }
}
