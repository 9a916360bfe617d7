/// <summary>
/// Lists the game modes; CareerMode is its only value.
/// </summary>
public enum GameMode {
	CareerMode
}
