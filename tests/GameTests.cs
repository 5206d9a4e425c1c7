using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
		Program.Start();
	}

	static string Run(params string[] commands)
	{
		string status = null;
		foreach (string command in commands) {
			status = Program.Execute(command);
		}
		return status;
	}

	[Fact]
	public void LogoOpensTheMenuWithItsMusic()
	{
		Run("wait 2.1");
		Assert.Equal(1, Application.loadedLevel);
		AudioSource music = GameObject.Find("BGMusicHandler").GetComponent<AudioSource>();
		Assert.Equal("menu", music.clip.name);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void BoughtNoAdsStopsBannersAndUnpaidPurchaseFails()
	{
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.inventory.purchases.Add(new GooglePurchaseTemplate { SKU = BGInAppPurchase.PRODUCT_ID_NO_ADS });
		Run("wait 2.2", "send Canvas OnButtonClick 101", "wait 0.1");
		Assert.DoesNotContain("banner shown", output.ToString());

		Program.Start();
		Run("wait 2.2", "send Canvas OnButtonClick 107", "wait 0.1", "send Canvas OnButtonClick 101", "wait 0.1");
		Assert.Contains("purchase of " + BGInAppPurchase.PRODUCT_ID_NO_ADS + " failed", output.ToString());
		Assert.Contains("banner shown", output.ToString());
	}
}
