/*
 * User identity view with user, device and advertising IDs and a first-install check.
 */
namespace BrataRen.Framework.Services.User
{
    public interface IUserService : IService
    {
        string GetUserID();
        string GetIDFA();
        bool IsFirstInstall();
        string GetDeviceID();
    }
}
