/*
 * Checks that Game.Load("op") stores default values, that saveload.initialize reads a stored bgm
 * flag back, and that clearing stages is recorded.
 */
using UnityEngine;
using Xunit;

public class SaveTests
{
	[Fact]
	public void FirstStartUnlocksStage1AndLaterStartsReadStoredValues()
	{
		Game.Load("op");
		Assert.Equal(1, PlayerPrefs.GetInt("blockS1"));
		Assert.Equal(1, PlayerPrefs.GetInt("bgm"));
		saveload.setBool("bgm", false);
		saveload.initialize();
		Assert.False(opControl.bgm);
		saveload.clearStage("blockS2");
		Assert.True(saveload.clearCheck("blockS2"));
		Assert.False(saveload.clearCheck("blockS3"));
		// blockS3 reads as not cleared, yet its key must already be stored.
		Assert.True(PlayerPrefs.HasKey("blockS3"));
	}
}
