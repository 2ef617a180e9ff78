/*
 * Enumerations for tween behaviour: which input event starts a tween, which way it plays, and what
 * happens to its object when it is enabled or finishes playing.
 */
using UnityEngine;
namespace AnimationOrTween
{
//------------------------------------------------------------
//動作トリガー
//------------------------------------------------------------
public enum Trigger
{
	/// <summary>
	/// Only OnClick has an explicit value, so the others count up from it (OnHover is 1,
	/// OnSelectFalse is 13); inserting a member renumbers every one after it.
	/// </summary>
	OnClick = 0              //クリック
  , OnHover                  //ホバー
  , OnPress                  //押された
  , OnHoverTrue
  , OnHoverFalse
  , OnPressTrue
  , OnPressFalse           
  , OnActivate             
  , OnActivateTrue
  , OnActivateFalse
  , OnDoubleClick
  , OnSelect
  , OnSelectTrue
  , OnSelectFalse
}


//------------------------------------------------------------
//UITweenerの指定方向
//------------------------------------------------------------
public enum Direction
{
	/// <summary>
	/// Values are -1, 0 and 1 rather than a count from zero, so Toggle is the default value and any
	/// int cast must use these exact numbers.
	/// </summary>
	Reverse = -1        //逆再生
	, Toggle  = 0
	, Forward = 1       //正再生
}


//------------------------------------------------------------
//有効化時の動作
//------------------------------------------------------------
public enum EnableCondition
{
	  DoNothing       = 0
	, EnableThenPlay      //再生する
}


//------------------------------------------------------------
//無効化の条件
//------------------------------------------------------------
public enum DisableCondition
{
	  /// <summary>
	  /// DoNotDisable is 0, so a field left at its default never disables; the two disabling cases
	  /// sit at -1 and 1.
	  /// </summary>
	  DisableAfterReverse = -1
	, DoNotDisable = 0
	, DisableAfterForward = 1
}


}//AnimationOrTween
