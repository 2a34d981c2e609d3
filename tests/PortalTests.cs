/*
 * Checks the sign-in callback that fills fields from a pipe-separated message, and the site check
 * that sends the page away after ten minutes and halts game time.
 */
using UnityEngine;
using Xunit;

// The hook into the web game portal's page.
public class PortalTests : GameTest
{
	[Fact]
	public void SignInCallbackIsTakenAndTooFewFieldsFail()
	{
		KongregateAPI api = Find<KongregateAPI>("KongregateAPI");
		Run("send KongregateAPI OnKongregateAPILoaded 7|runner|token");
		Assert.True(Field<bool>(api, "isKongregateReady"));
		Assert.Equal(7, Field<int>(api, "userId"));
		Assert.Equal("runner", Field<string>(api, "username"));
		Assert.Equal("token", Field<string>(api, "gameAuthToken"));
		// Two fields instead of three log an IndexOutOfRangeException, and the list is cleared so
		// that Dispose's empty-errors check still passes.
		Run("send KongregateAPI OnKongregateAPILoaded 8|other");
		Assert.Equal(new string[] { "IndexOutOfRangeException: Index was outside the bounds of the array." }, Engine.GetErrors().ToArray());
		Engine.GetErrors().Clear();
	}

	[Fact]
	public void SiteCheckSendsThePageAwayAfterTenMinutesAndTheGameStops()
	{
		Run("wait 599");
		Assert.False(Engine.GetPageGone());
		Run("wait 2");
		Assert.True(Engine.GetPageGone());
		Assert.Contains("document.location=", Engine.GetPage()[Engine.GetPage().Count - 1]);
		float time = Time.time;
		Run("wait 1");
		Assert.Equal(time, Time.time);
	}
}
