/*
 * Slides the shop item panels 276 units right on enable and snaps them back to their stored starts
 * on disable.
 */
using UnityEngine;
using DG.Tweening;

public class DoShopMove : MonoBehaviour {
	public RectTransform[] GoodsItems;
	[System.NonSerialized]public Vector2[] GoodsPosOld = new Vector2[5];
	
	private bool isFirst;
	// Use this for initialization
	private void Awake(){
		// Needs at least five items; their positions are stored once as the fixed base for every
		// move and reset.
		for(int i=0;i<5;i++){ //商品位置
			GoodsPosOld[i] = new Vector2();
			GoodsPosOld[i] = GoodsItems[i].anchoredPosition;
		}
	}
	void Start () {
		
	}
	void OnEnable(){
		WindowMove();
		isFirst = true;
	}
	void OnDisable(){
		if(isFirst){
			WindowBack();
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
	public void WindowMove(){//窗口浮现
		for(int i=0;i < GoodsItems.Length;i++){
			// Item i takes 0.2*(i+1) seconds, so the third takes 0.6 seconds; SetUpdate(true)
			// ignores timeScale.
			Tween item = GoodsItems[i].DOAnchorPos(GoodsPosOld[i] + new Vector2(276,0),0.2f * (i+1)).SetLoops(1,LoopType.Restart).SetUpdate(true);
		}
	}
	public void WindowBack(){
		for(int i=0;i < GoodsItems.Length;i++){
			GoodsItems[i].DOKill();
			GoodsItems[i].anchoredPosition = GoodsPosOld[i];
		}
	}
}
