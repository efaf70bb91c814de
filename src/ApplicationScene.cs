/*
 * Scenes as UISwitcher.loadScene numbers them: build index minus one (build index 0 is the boot scene).
 */
public enum ApplicationScene
{
	MENU = 0,
	CARPORT,
	MIDDLE,
	GUNNER,
	HIGHWAY
}
