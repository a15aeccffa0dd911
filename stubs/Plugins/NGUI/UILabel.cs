// Stand-in for NGUI (UILabel): a widget that shows a text; here it only keeps the text (no font, so
// its width stays as set).
public class UILabel : UIWidget
{
	public string text = "";
}
