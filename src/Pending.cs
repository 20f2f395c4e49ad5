// The nested types that the data files read from first-commit classes not yet in the build.
// Each goes when its class comes into the build.
public class StageCameraManager
{
	public enum CameraType
	{
		PlayerCamera = 0,
		FishHitCamera,
		FightCamera,
		BoatCamera,
		AnotherWindowCamera,
		CastingCamera,
		CastingMoveCamera,
		UnderwaterFightCamera,
		AquaticCamera,
		CastPointCamera,
		FightPlayerCamera,
		FishJumpCamera,
		LandingCamera,
		FishViewCamera,
		Num,
	}
}

public class TackleManager
{
	public enum TackleType
	{
		Tackle_00 = 0, Tackle_01, Tackle_02, Tackle_03, Tackle_04, Tackle_05, Tackle_06, Tackle_07, Tackle_08, Tackle_09, Num,
	}
	public enum TackleStyle
	{
		Beginner = 0, Amateur, SemiPro, Pro, Master,
	}
}
