/*
 * Accepts coins dropped into the wallet while change is still owed. A coin tagged 1Rupee, 2Rupee
 * or 5Rupee is taken only if Calculator.ReturnCash is at least its value. A taken coin plays the
 * click, is passed to elnerex.hit and destroyed, and clears CashRegistry.FinishOneCustomer. Its
 * value is then subtracted, a replacement from Rupess appears at that denomination's tray marker,
 * and the "Rem:" text is updated.
 */
using UnityEngine;

using DG.Tweening;



public class WalletCollide : MonoBehaviour

{

    /// <summary>
    /// Prefabs in denomination order: index 0 for 1, 1 for 2, 2 for 5.
    /// </summary>
    public GameObject[] Rupess;



    // Use this for initialization

    void Start ()

    {

		

	}



 

    void OnTriggerEnter(Collider other)

    {

        // With ReturnCash 3, a 2 coin is taken and leaves 1, while a 5 coin is refused and stays
        // in place.
        if (other.tag == "1Rupee" && FindObjectOfType<Calculator>().ReturnCash >= 1)

        {

            GameObject.Find("click-2").GetComponent<AudioSource>().Play();

            elnerex_namespace.elnerex.hit(other.gameObject);

            FindObjectOfType<CashRegistry>().FinishOneCustomer = false;
            Destroy(other.gameObject);
            FindObjectOfType<Calculator>().ReturnCash = FindObjectOfType<Calculator>().ReturnCash - 1;

            GameObject coin = Instantiate(Rupess[0]);

            // The marker's world x and y are set before parenting; setting parent afterwards keeps
            // the world position, so the coin lands on the marker at z 0.
            coin.transform.localPosition = new Vector2(GameObject.Find("One").transform.position.x, GameObject.Find("One").transform.position.y);

            coin.transform.parent = GameObject.Find("Tray").transform;

            FindObjectOfType<Calculator>().RemainingBalancetext.text = "Rem:" + FindObjectOfType<Calculator>().ReturnCash;





        }

        if (other.tag == "2Rupee" && FindObjectOfType<Calculator>().ReturnCash >= 2)

        {

            elnerex_namespace.elnerex.hit(other.gameObject);
            GameObject.Find("click-2").GetComponent<AudioSource>().Play();

            Destroy(other.gameObject);

            FindObjectOfType<CashRegistry>().FinishOneCustomer = false;
            FindObjectOfType<Calculator>().ReturnCash = FindObjectOfType<Calculator>().ReturnCash - 2;



            GameObject coin = Instantiate(Rupess[1]);

            coin.transform.localPosition = new Vector2(GameObject.Find("Two").transform.position.x, GameObject.Find("Two").transform.position.y);

            coin.transform.parent = GameObject.Find("Tray").transform;

            FindObjectOfType<Calculator>().RemainingBalancetext.text = "Rem:" + FindObjectOfType<Calculator>().ReturnCash;

        }

        // Unlike the other two, this branch plays the click before the amount check, so a refused
        // 5 coin still clicks.
        if (other.tag == "5Rupee")

        {

            GameObject.Find("click-2").GetComponent<AudioSource>().Play();

            if (FindObjectOfType<Calculator>().ReturnCash >= 5)
            {
                elnerex_namespace.elnerex.hit(other.gameObject);
                FindObjectOfType<CashRegistry>().FinishOneCustomer = false;
                Destroy(other.gameObject);


                FindObjectOfType<Calculator>().ReturnCash = FindObjectOfType<Calculator>().ReturnCash - 5;



                GameObject coin = Instantiate(Rupess[2]);

                coin.transform.localPosition = new Vector2(GameObject.Find("Five").transform.position.x, GameObject.Find("Five").transform.position.y);

                coin.transform.parent = GameObject.Find("Tray").transform;

                // Zero duration turns the coin to -90 degrees on z at once.
                coin.transform.DORotate(new Vector3(0, 0, -90), 0).SetEase(Ease.Linear);

                FindObjectOfType<Calculator>().RemainingBalancetext.text = "Rem:" + FindObjectOfType<Calculator>().ReturnCash;
            }

        }



    }



    // Update is called once per frame

    void Update ()

    {

		

	}

}
