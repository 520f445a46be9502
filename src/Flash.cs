using UnityEngine;

public class Flash : MonoBehaviour {
		
	public string[] spriteNames;
	
	//flash 间隔，以秒为单位
	public float updateTime;
	
	private UISprite target;
	
	private int currentIndex;
	private float interval;
	
	// Use this for initialization
	void Start () {
		target = this.gameObject.GetComponent<UISprite>();
	}

	// Update is called once per frame
	void Update () {
		interval += Time.deltaTime;
		//刷新图片
		if (interval > updateTime) {
			interval = 0;
			// Wraps back to the first name after the last; index 0 is only shown after one full
			// cycle, because the first change goes to index 1.
			if (++currentIndex >= spriteNames.Length) {
				currentIndex = 0;
			}
			target.spriteName = spriteNames[currentIndex];			
		}
	}


}
