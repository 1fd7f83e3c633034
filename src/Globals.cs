// Shared game state that the level's scripts set and MoveController and CameraWatch read; each field starts idle.
public static class Globals {
	public static int Goal = 0;
	public static int CamFollow = 1;
	public static int OnPlatform = 1;
	public static int Looking = 0;
	public static int UIaction = 0;
	public static string CantMoveDirection = "";
	public static bool NoSquash = false;
}
