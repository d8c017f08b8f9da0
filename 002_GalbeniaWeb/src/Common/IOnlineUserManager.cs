/*
 * Contract for tracking signed-in sessions: current and peak online counts, login and logout by
 * HttpSessionState, activity updates, and clearing timed-out entries.
 */
namespace Galbenia.Web.Common
{
    using System.Web.SessionState;

    public interface IOnlineUserManager
    {
        void Init();

        int OnlineUser { get; }
        int MaxOnlineUser { get; }

        void Login(HttpSessionState session, ulong profileId, ulong userId, string ipAddress);
        void Logout(HttpSessionState session);

        void UpdateActiveTime(string sessionId);
        void ClearTimeOut(int time);
    }
}
