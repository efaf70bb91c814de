/*
 * Which screens the main menu scene opens with: GameController.mainMenuOutMode is a plain int that
 * UIChapter (1) and UIGameMode (2, the mode select) set before they leave the menu.
 */
public class MainMenuOutMode
{
	public const int DEFAULT = 0;
	public const int CHAPTER = 1;
}
