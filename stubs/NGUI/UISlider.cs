// Replaces the NGUI plug-in's UISlider: a progress bar the player can drag; the game only sets and
// reads its value.
public class UISlider : UIProgressBar
{
}
