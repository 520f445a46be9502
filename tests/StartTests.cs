/*
 * Checks that a fresh start fills the purchase table and logs the SDK's video callback waking,
 * then that reloading the first scene still finds both SDK callback objects.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
	[Fact]
	public void FirstSceneRunsControllerToolAndKeepsTheSdkCallbacks()
	{
		TestGame.Start();

		Assert.Equal(17, BuyInfoModel.goods.Count);
		Assert.Equal("cdl0015", BuyInfoModel.goods[52]);
		Assert.Contains("+++AdVedioCallBack Awake: ", Engine.TakeLog());
		Adunion4Unity.Instance.ShowVideoAd("menu");

		// The first scene loads a second time after an ad call; each callback object must still be
		// found by name with its component attached.
		Engine.LoadScene("Logo");
		Assert.NotNull(GameObject.Find("AdVedioCallBack").GetComponent<AdVedioCallBack>());
		Assert.NotNull(GameObject.Find("PayCallback").GetComponent<AdPayCallback>());
		Assert.Null(Engine.LastException);
	}
}
