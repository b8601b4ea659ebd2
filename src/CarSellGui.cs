/*
 * A sell-window button. OnEnable reads the current car and either refuses the sale for car 0 or
 * shows the car's price. On OK, ActionUp credits the price, clears ownership and reverts to car 0,
 * while Cancel just closes the window. Android touches and mouse events elsewhere both reach
 * ActionUp, which then refreshes the coin text in every case.
 */
using UnityEngine;

public class CarSellGui: MonoBehaviour {
	public enum SellGUI{
		OK,
		Cancel,
	}
	
	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	public AudioClip btn_ok_sell;
	public AudioClip btn_ok_cancel;
	public AudioSource audioSourceA;
	public GUIText coinText;
	public GUIText priceOfCarText;
    public GUIText infoText;
	public GameObject  coinsGUI;
	public  GameObject  sellWindow;
	public CarInfo carInfo; 
	public SellGUI sell;
	public int[] carPrices;
	private	 int carNum;
    bool isActive = false;
    /// <summary>
    /// carNum is read each time the window is enabled, so it follows whatever car was chosen since
    /// the window last opened.
    /// </summary>
    void OnEnable(){
		   carNum=PlayerPrefs.GetInt(GC.CurrentCar, 0);
		// Car 0 cannot be sold, so its coin display is hidden.
		if(carNum==0){
				 infoText.text = "You Can't sell this car!";
            coinsGUI.SetActive(false);
        }
		else{
            coinsGUI.SetActive(true);
            priceOfCarText.text = carPrices[carNum]+ string.Empty;
            infoText.text = "Do you want to sell this car?";

        }
	}

    void play_btn_sound(AudioClip clip)
    {
        if (PlayerPrefs.GetInt(GC.Sound) == 1)
        {
            audioSourceA.PlayOneShot(clip);
        }
    }
    // Update is called once per frame
	void Update () {
		if(Input.touchCount>0)
		{
			for (int i=0; i<Input.touchCount; i++)
			{
				
				//Get the touch
				Touch touch =Input.GetTouch(i);
				if(touch.phase == TouchPhase.Began){
					if(guiTexture.HitTest(touch.position)){
						guiTexture.texture = selectr_texture;
					}
				}
				if(touch.phase ==TouchPhase.Ended){
					if(guiTexture.HitTest(touch.position)){

                        ActionUp();

					}
					guiTexture.texture =normal_texture;
				}
				
			}
		}
	}

    void OnMouseEnter()
    {
        if (!IsMobile())
        {
            guiTexture.texture = selectr_texture;

        }
    }

    void OnMouseExit()
    {
        if (!IsMobile() && !isActive)
        {
            guiTexture.texture = normal_texture;
        }
    }
    void OnMouseUp()
    {
        if (!IsMobile())
        {
            ActionUp();
        }
    }

    private bool IsMobile()
    {
        return (Application.platform == RuntimePlatform.Android);
    }
    void ActionUp()
    {
        switch (sell)
        {
            case SellGUI.OK:
                if (carNum != 0)
                {
                    play_btn_sound(btn_ok_sell);
                    // Adds the sale price to the saved coins, e.g. 500 coins plus a car priced
                    // 1200 gives 1700.
                    PlayerPrefs.SetInt(GC.TotalCoins, PlayerPrefs.GetInt(GC.TotalCoins, 0) + carPrices[carNum]);
                    sellWindow.SetActive(false);

                    PlayerPrefs.SetInt(GC.CurrentCar, 0);
                    // Clearing the GC.HaveCar flag for this car and swapping the visible model to
                    // car 0 keeps the shop display in step with the saved selection.
                    PlayerPrefs.SetInt(GC.HaveCar + carNum, 0);
                    carInfo.disableCar(carNum);
                    carInfo.enableCar(0);
                    sellWindow.SetActive(false);

                    PlayerPrefs.SetInt(GC.CurrentCar, 0);
                }
                else
                {
                    sellWindow.SetActive(false);
                }
                break;
            case SellGUI.Cancel:
                sellWindow.SetActive(false);
                break;

        }
        // Runs after either case, so the coin label always shows the saved total.
        coinText.text =string.Empty + PlayerPrefs.GetInt(GC.TotalCoins, 0);
    }


	
}
