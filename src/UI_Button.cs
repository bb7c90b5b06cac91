/*
 * Receives event messages from the UI system and passes each one to a delegate that can be
 * assigned, adding BtnIndex so one handler can serve several buttons. A forwarder whose delegate
 * is unset does nothing. Presses differ: PressCallBack runs on release only, before PressEvent,
 * which receives both press and release.
 */
using UnityEngine;
using System;

public class UI_Button : MonoBehaviour
{
	//ボタン番号。
	public int BtnIndex = 0;
	
	public Action PressCallBack;
	
	public Action<int> ClickEvent;
	
	public Action<int, bool> HoverEvent;
	
	public Action<bool> PressEvent;
	
	public Action<int> DoubleClickEvent;
	
	public Action<int, bool> SelectEvent;
	
	public Action<int, Vector2> DragEvent;
	
	public Action<int , float> ScrollEvent;

	public Action DragStartEvent;
	
	public Action DragEndEvent;
	
	public Action<int, GameObject> DragOverEvent;
	
	public Action DragOutEvent;
	
	void OnClick()
	{
		if(ClickEvent != null)
		{
			ClickEvent(BtnIndex);
		}
	}
	
	void OnHover(bool isover)
	{
		if(HoverEvent != null)
		{
			HoverEvent(BtnIndex, isover);
		}
	}
	
	void OnPress(bool pressed)
	{
		if(PressCallBack != null)
		{
			// Only the pressed flag is checked, so any release message triggers the callback.
			if(pressed == false)
			{
				PressCallBack();
			}
		}
		
		if(PressEvent != null)
		{
			PressEvent(pressed);
		}
	}
	
	void OnDoubleClick()
	{
		if(DoubleClickEvent != null)
		{
			DoubleClickEvent(BtnIndex);
		}
	}
	
	void OnSelect(bool selected)
	{	
		if(SelectEvent != null)
		{
			SelectEvent(BtnIndex, selected);
		}
	}	

	void OnDrag(Vector2 delta)
	{
		if(DragEvent != null)
		{
			DragEvent(BtnIndex, delta);
		}
	}

	void OnScroll(float delta)
	{
		if(ScrollEvent != null)
		{
			ScrollEvent(BtnIndex, delta);
		}
	}
	
	/////////////////////////////////////
	///ドラック関連///
	/////////////////////////////////////
	void OnDragStart()
	{
		if(DragStartEvent != null)
		{
			DragStartEvent();
		}
	}

	void OnDragEnd()
	{
		if(DragEndEvent != null)
		{
			DragEndEvent();
		}
	}
	
	void OnDragOver(GameObject go)
	{
		if(DragOverEvent != null)
		{
			DragOverEvent(BtnIndex, go);
		}
	}
	
	/// <summary>
	/// The object passed in is dropped, since DragOutEvent takes no arguments, unlike
	/// DragOverEvent.
	/// </summary>
	void OnDragOut(GameObject go)
	{
		if(DragOutEvent != null)
		{
			DragOutEvent();
		}
	}
	/////////////////////////////////////
	///ドラック関連///
	/////////////////////////////////////
	

}
