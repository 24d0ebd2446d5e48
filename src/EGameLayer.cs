/// <summary>
/// Layer numbers for GameObject.layer; Player_UI is fixed at 13, the others count from 0.
/// </summary>
public enum EGameLayer
{
	Default = 0,
	Player,
	Player_Title,
	ScenePlayer,
	Player_UI = 13,
}
