/*
 * Unique Ui-context component carrying a popup's title, description, button text and close
 * callback.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ui, Unique]
public class GenericPopupComponent : IComponent
{
    public string title;
    public string description;
    public string buttonText;
    public System.Action onClose;
}
