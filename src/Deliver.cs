/*
 * Runs one delivery stop. On start it shows one randomly picked customer model with a random
 * material, and each frame it makes that customer call toward a nearby player. Once Delivered
 * becomes true it plays a thank-you animation. About 0.6 seconds later it spawns a coin effect and
 * sound and deactivates the stop.
 */
using UnityEngine;

public class Deliver : MonoBehaviour 
{
	public bool Delivered = false;
	
	public bool TriggerDelivery = false;
	
	public GameObject Customer;
	private GameObject Player;
	private Vector3 LookAt;
	public GameObject[] Customers;
	private int CustRandomizer;
	private int CusTexRandom;
	public Material[] GirlMat;
	public Material[] BoyMat;
	public Renderer Girl;
	public Renderer Boy;
	// Use this for initialization
	void Start () 
	{
		TriggerDelivery = true;
		Delivered = false;
		Player = GameObject.Find("Player");
		
		for(int x = 0; x < Customers.Length; x++)
		{
			Customers[x].SetActive(false);			
		}
		
		// Integer Random.Range excludes its upper bound, so this gives 0 or 1.
		CustRandomizer = Random.Range(0,2);		
		// The same index also picks the BoyMat material below.
		CusTexRandom = Random.Range(0,GirlMat.Length);
		
		for(int x = 0; x < Customers.Length; x++)
		{
			if(x == CustRandomizer)
			{			
			Customers[x].SetActive(true);
			Customer = Customers[x];
			}
		}
		
		for(int x = 0; x < GirlMat.Length; x++)
		{
			if(x == CusTexRandom)
			{			
			Girl.material = GirlMat[x];
			}
		}
		
		for(int x = 0; x < BoyMat.Length; x++)
		{
			if(x == CusTexRandom)
			{			
			Boy.material = BoyMat[x];
			}
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Vector3.Distance(this.transform.position,Player.transform.position) < 25 && !Delivered && !Customer.animation.IsPlaying("Reject") && !Delivered && !Customer.animation.IsPlaying("CycleHit"))
		{
			Customer.animation.Play ("Call");
			// Keeps the customer's own height so the turn happens only around the vertical axis.
			LookAt = new Vector3(Player.transform.position.x,Customer.transform.position.y,Player.transform.position.z);
			Customer.transform.LookAt(LookAt);
		}
		
		// Delivered is never set true in this class; TriggerDelivery is cleared below, so this
		// branch runs once.
		if(Delivered && TriggerDelivery && !Customer.animation.IsPlaying("CycleHit"))
		{
			Invoke("ImDone",0.6f);
			Customer.animation.Play ("Appreciate");
			TriggerDelivery = false;
		}
	}
	
	void ImDone()
	{
		GameObject CoinObject = Resources.Load("CoinPart") as GameObject;
		
		GameObject NewConff = (GameObject)Instantiate(CoinObject, Customer.transform.position, Customer.transform.rotation);
		
		AudioSource.PlayClipAtPoint(Resources.Load("COINS") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
		
		Destroy(NewConff,0.5f);
		
		// Deactivating stops Update, so the customer never calls again.
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// While CycleHit or Reject plays, Update skips the Call animation.
	/// </summary>
	public void CycleHit()
	{
		Customer.animation.Play ("CycleHit");
	}
	
	public void Reject()
	{
		Customer.animation.Play ("Reject");
	}
}
