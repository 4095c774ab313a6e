/// <summary>
/// A clickable GUI element: mouse down runs onDown, a click runs onClick, neither while disabled.
/// </summary>
public class MButton : MUIComponent
{
	public delegate void Func(MButton btn);

	public Func onDown;
	public Func onClick;
	public bool enable = true;

	private void OnMouseDown()
	{
		if (enable && onDown != null)
			onDown(this);
	}

	private void OnMouseUpAsButton()
	{
		if (enable && onClick != null)
			onClick(this);
	}
}
