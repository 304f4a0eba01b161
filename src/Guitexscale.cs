/// <summary>
/// Scales a GUI texture laid out for a 1280 px wide screen to the screen in use. Callers size the
/// inset as Screen.width/ydashval by Screen.width/zval, so both sides follow the screen width and
/// the texture keeps its aspect; the layout height is therefore not needed.
/// </summary>
public class Guitexscale
{
	public static float ydashval;
	public static float zval;

	public static void buttoncalculations(float width, float height, float layoutwidth, float layoutheight){
		ydashval = layoutwidth / width;
		zval = layoutwidth / height;
	}
}
