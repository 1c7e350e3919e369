using UnityEngine;

namespace AnimationOrTween {
	/// <summary>
	/// What to do after the animation plays.
	/// </summary>
  
	public enum DisableCondition {
		/// <summary>
		/// The sign follows Direction: -1 is reverse, 1 is forward, and 0 disables in neither
		/// direction.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
 
	/// <summary>
	/// What to do if the object playing the animation was disabled?.
	/// </summary>
  
	public enum EnableCondition {
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
 
	/// <summary>
	/// What to do with the animation once the object starts playing it?
	/// </summary>
  
	public enum Trigger {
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
 
	/// <summary>
	/// Is the animation playing in reverse or forwards?
	/// </summary>
  
	public enum Direction {
		/// <summary>
		/// Toggle is 0, so the sign of the value alone gives the play direction.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
