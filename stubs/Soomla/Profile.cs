// Stand-in for SOOMLA's social profile (Soomla.Profile): a plain sign-in and sharing with no network.
using System;

namespace Soomla.Profile
{
	public enum Provider { FACEBOOK, TWITTER }
	public enum SocialActionType { UPDATE_STATUS, UPDATE_STORY }

	public class UserProfile { }

	// A page of contacts: the stand-in has none to give.
	public class SocialPageData<T> { }

	public static class ProfileEvents
	{
		public delegate void Action();
		public static Action OnSoomlaProfileInitialized = delegate { }, OnUserRatingEvent = delegate { };
		public static Action<UserProfile, string> OnLoginFinished = delegate { };
		public static Action<Provider, string, string> OnLoginFailed = delegate { };
		public static Action<Provider, string> OnLoginCancelled = delegate { };
		public static Action<Provider, SocialActionType, string, string> OnSocialActionFailed = delegate { };
		public static Action<Provider, SocialActionType, string> OnSocialActionFinished = delegate { };
		public static Action<Provider, SocialPageData<UserProfile>, string> OnGetContactsFinished = delegate { };
	}

	public static class SoomlaProfile
	{
		public static void Initialize() { ProfileEvents.OnSoomlaProfileInitialized(); }
		public static bool IsLoggedIn(Provider provider) { return KeyValueStorage.GetValue("profile.login." + provider) != null; }

		public static void Login(Provider provider, string payload, Reward reward)
		{
			// The sign-in is kept with the game's stored values, as a phone keeps it between launches.
			KeyValueStorage.SetValue("profile.login." + provider, "player");
			Console.WriteLine("profile: logged in to " + provider);
			ProfileEvents.OnLoginFinished(new UserProfile(), payload);
		}

		public static void GetContacts(Provider provider, int pageNumber, string payload)
		{
			ProfileEvents.OnGetContactsFinished(provider, new SocialPageData<UserProfile>(), payload);
		}

		public static void UpdateStory(Provider provider, string message, string name, string caption, string description,
			string link, string picture, string payload, Reward reward)
		{
			Console.WriteLine("profile: story on " + provider + ": " + message);
			ProfileEvents.OnSocialActionFinished(provider, SocialActionType.UPDATE_STORY, payload);
		}
	}
}
