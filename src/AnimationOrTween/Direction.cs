/*
 * Holds the tween enums: the play direction, the enable rule before playing, the disable rule
 * after finishing, and the input events that start a tween.
 */
namespace AnimationOrTween
{
	// Direction that the tween steps in
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}

	// What to do with the object at the end of the tween sequence
	public enum DisableCondition
	{
		/// <summary>
		/// The values line up with Direction, so -1 goes with Reverse and 1 with Forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	// Rule of activation for tween commands
	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
