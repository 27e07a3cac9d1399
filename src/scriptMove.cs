/*
 * Drives the player car and its gold score. Tilt steers and turns the car. Forward motion follows
 * curStretch, which eases back toward maxStretch after a single-finger touch drains it. Hits on
 * the named gold, bomb and chest objects change altin_artir and its label, and bombs also use up
 * three health images. Crashes, losing all health or negative gold set gm to -1 and silence sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class scriptMove : MonoBehaviour {
	public int gm=1;
	public int altin_artir ;
	public Text altin_text ;
	public float maxStretch= 3; 
	public Image img1;
	public Image img2;
	public Image img3;
	public float myVolume=3;
	public float speed = 2;
	float curStretch;
	float nextFire;
	public float fireRate =0.5f;
	private int healt;
	public AudioClip mySound;
	public AudioSource mySource;
	public AudioSource mySource1;
	public AudioClip carHit;
	public AudioSource mySource2;
	public AudioClip bombSound;
	public AudioSource carBeep;
	public AudioClip mySoundBeep;
	public AudioSource aaaSource;
	public AudioClip aaa;
	public AudioSource treasureSource;
	public AudioClip treasureClip;
	public AudioSource voice;
	public Transform treasure;
	// Use this for initialization
	void Start () {
		Time.timeScale=1;
		treasure.gameObject.SetActive(false);
		curStretch = maxStretch;
			}
	public void ButtonRestart()
	{
		if(Application.loadedLevelName=="scene2")
		{
			Application.LoadLevel("scene2");			
		}
		else if(Application.loadedLevelName=="scene1")
		{
			Application.LoadLevel("scene1");
		}
	}
	public void ButtonMain()
	{
		Application.LoadLevel("sceneMain");
	}
	// Update is called once per frame
	void Update () {
	

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("sceneMain");		
		}
			// Steering by tilt gives no touch input to keep the screen awake.
			Screen.sleepTimeout=SleepTimeout.NeverSleep;
		if(Input.touchCount == 1){
			
			if(curStretch>0){
				// No translation runs while touching. With maxStretch 3, three frames bring
				// curStretch to 0, and a fractional value can drop below zero.
				curStretch-=1;
			}
		}
		else{
			
						
			curStretch = Mathf.MoveTowards(curStretch, maxStretch, Time.deltaTime * speed);	

			// The sideways step is tilt times curStretch, without speed. The forward step is
			// curStretch times speed, so a speed of -0.1 after a bomb briefly moves the car
			// backwards.
			transform.Translate(Input.acceleration.x *Time.deltaTime *curStretch,0, curStretch *Time.deltaTime * speed);

			transform.Rotate( 0, Input.acceleration.x*Time.deltaTime*20,0);
		

		}
		// int.Parse needs the label to hold a plain integer. At 200 gold or more, the chest that
		// Start hid is shown.
		if(int.Parse(altin_text.text)>=200)
		{
			treasure.gameObject.SetActive(true);
		}

	
	}
	void SpeedBombFalse()
	{
		speed=2;
	}

		void OnTriggerEnter(Collider nesne)
	{
				

		
		
	
		if(nesne.gameObject.name=="sphere_altin")
		{
			altin_artir++;
			altin_text.text=altin_artir.ToString();
			mySource.PlayOneShot(mySound, myVolume);
		}
		
		if(nesne.gameObject.name=="ANGR_Bomb")		
		{
			mySource2.PlayOneShot(bombSound, myVolume);
		// Each bomb costs 10 gold, and dropping below zero sets gm to -1 regardless of healt.
		altin_artir=	altin_artir-10;
		altin_text.text=altin_artir.ToString();
		if(altin_artir<0)
		{myVolume=0;
			voice.Pause();
			gm=-1;
			speed=0;
		}

				// healt steps 0, 10, 20, and each bomb hides one image, starting with img3. The
				// third bomb hides img1 and sets gm to -1.
				if( healt==0)
		{
			img3.gameObject.SetActive(false);
				healt=10;
			speed=-0.1f;
			Invoke("SpeedBombFalse",0.3f);
		}
		else if( healt==10)
		{
			img2.gameObject.SetActive(false);
			healt=20;
			speed=-0.1f;
			Invoke("SpeedBombFalse",0.3f);
		}
		else if(healt==20)
		{
			img1.gameObject.SetActive(false);
			speed=-0.1f;
			Invoke("SpeedBombFalse",0.3f);
			myVolume=0;
			voice.Pause();

			gm=-1;
			speed=0;
			}  
					}
if(nesne.gameObject.name=="Treasure_Chest_Box")

{treasureSource.PlayOneShot(treasureClip, myVolume);
altin_artir=	altin_artir+100;
altin_text.text=altin_artir.ToString();}
		
	
	
	
	}
		void OnCollisionEnter(Collision col)
	{
	

		
		if(col.gameObject.name=="Cube_GameObjectMontain" )
		{
			aaaSource.PlayOneShot(aaa, myVolume);
			voice.Pause();

			speed=0;
			gm=-1;

			myVolume=0;
		}

		

		

		if(col.gameObject.name=="Cube_CARS_CASH")
		{


			mySource1.PlayOneShot(carHit, myVolume);
			speed=-0.1f;
			myVolume=0;
			voice.Pause();

				gm=-1;

		}
	

	}
	}
