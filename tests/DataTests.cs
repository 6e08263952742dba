/*
 * Checks the data classes with no scene running. Every level must load with an even tile total and
 * at most 30 varieties, and a number past the last level must throw. PlayerData is checked against
 * values placed straight into PlayerPrefs, and the sound table and the analytics level label are
 * checked as well.
 */
using System;
using UnityEngine;
using Xunit;

public class DataTests : SceneTest {

	[Fact]
	public void EveryLevelLoads(){
		LevelsData level = new LevelsData();
		for (int n = 1; n <= LevelsData.MAX_LEVELS; n++) {
			level.Number = n;
			Assert.True(level.Total % 2 == 0 && level.VarietyMax <= 30);
		}
		level.Number = 5;
		Assert.Equal("tutorial5", level.TutorialName);
	}

	[Fact]
	public void ALevelPastTheLastThrows(){
		Assert.ThrowsAny<Exception>(() => new LevelsData().Number = LevelsData.MAX_LEVELS + 1);
	}

	[Fact]
	public void PlayerDataClampsWritesThroughResetsAndReadsTutorialFlags(){
		// The values stored here lie above their ranges. The test expects 40 and 50 to read back
		// as 36 and 120 as 99, and the stored 7 to count as rated.
		PlayerPrefs.SetInt("OpenLevelNumber", 40);
		PlayerPrefs.SetInt("LevelNumber", 50);
		PlayerPrefs.SetInt("UndoPlayerCounter", 120);
		PlayerPrefs.SetInt("IsRated", 7);
		PlayerPrefs.SetInt("tutorial3", 1);
		PlayerData data = new PlayerData();
		Assert.Equal(36, data.OpenLevelNumber);
		Assert.Equal(36, data.LevelNumber);
		Assert.Equal(99, data.UndoCounter);
		Assert.True(data.IsRated);
		Assert.True(data.IsTutorialFinished("tutorial3"));
		Assert.False(data.IsTutorialFinished("tutorial4"));

		data.OpenLevelNumber = 5;
		// The setter writes through to PlayerPrefs. A fresh reader then sees the stored level of
		// 50 come back as 5, so the level is kept at or below the open level.
		Assert.Equal(5, new PlayerData().LevelNumber);

		// After ResetAll the open level is 1, the undo count is 5, and tutorial flags are cleared.
		data.ResetAll();
		Assert.Equal(1, data.OpenLevelNumber);
		Assert.Equal(5, data.UndoCounter);
		Assert.False(data.IsTutorialFinished("tutorial3"));
	}

	[Fact]
	public void SoundDataHandsLoadedClipsOnly(){
		SoundData sounds = new SoundData();
		Assert.Equal("Error", sounds.GetAudioClip(SoundData.BLOCKED).name);
		Assert.NotNull(sounds.GetAudioClip(SoundData.TIMEOUT));
		Assert.NotNull(sounds.GetAudioClip(SoundData.LEVEL_COMPLETE));
		// BUTTON_UI is expected to give null, while the other three sounds give loaded clips.
		Assert.Null(sounds.GetAudioClip(SoundData.BUTTON_UI));
	}

	[Fact]
	public void LevelLabelNamesTheLevel(){
		Assert.Equal("lvl7", GameAnalytics.GetLevelLabel(7));
	}
}
