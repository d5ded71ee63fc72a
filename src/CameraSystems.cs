/// <summary>
/// Groups camera setup and orthographic sizing, with setup added first.
/// </summary>
public class CameraSystems : Feature
{
    public CameraSystems(Contexts contexts)
    {
        Add(new CameraSystem(contexts));
        Add(new CameraSizeSystem(contexts));
    }
}
