/*
 * Button that swaps between a normal child tree and a pressed one: pressing or starting a drag
 * shows the pressed tree, and release, drag end or drag-out shows the normal one. Awake stores the
 * normal colours, so EnableBtn can restore them after DisableBtn greys the button and turns off
 * its collider.
 */
using UnityEngine;

public class Press_Btn : UI_Button
{
	public BoxCollider2D mBox;
	public GameObject NormTree;
	public UI2DSprite NormSprite;
	public UILabel NormLabel;
	public GameObject DragTree;
	public UI2DSprite DragSprite;
	public UILabel DragLabel;
	
	public Color BaseBtnColor;
	public Color BaseLabelColor;
	
	void Awake()
	{
		// These fields are assigned, not added to, so any handlers set on them before are
		// replaced.
		this.PressEvent = Press;
		this.DragStartEvent = DragStart;
		this.DragEndEvent = DragEnd;
		this.DragOutEvent = DragOut;
			
		
		NormTree.SetActive(true);
		DragTree.SetActive(false);
		
		BaseBtnColor = NormSprite.color;
		BaseLabelColor = NormLabel.color;
	}
	
	void Press(bool flg)
	{
		if(flg == true)
		{
			DragStart();
		}
		else
		{
			DragEnd();
		}
	}
	
	void DragStart()
	{
		NormTree.SetActive(false);
		DragTree.SetActive(true);
	}
	
	void DragEnd()
	{
		NormTree.SetActive(true);
		DragTree.SetActive(false);
	}
	
	void DragOut()
	{
		NormTree.SetActive(true);
		DragTree.SetActive(false);
	}
	
	public void EnableBtn()
	{
		mBox.enabled = true;
		NormSprite.color = BaseBtnColor;
		NormLabel.color = BaseLabelColor;
	}
	
	public void DisableBtn()
	{
		mBox.enabled = false;
		NormSprite.color = Color.gray;
		NormLabel.color = Color.gray;
	}
}
