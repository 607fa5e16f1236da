/*
 * Hides the ElneRexAds banner when the scene starts, and loads the scene at build index 14 while
 * Escape is held; Mould0 starts the AgainMold coroutine, which waits two seconds.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;





public class UnicornHorseMaking : MonoBehaviour

{

    public GameObject Colideeerss, Colide1, Colide2, Colide3;



    // Use this for initialization

    void Start ()

    {

        ElneRexAds.Hide_Banner();

    }



    public void Mould0()

    {

        StartCoroutine(AgainMold());

    }



    IEnumerator AgainMold()

    {

        yield return new WaitForSeconds(2.0f);

    }





    void Next()

    {

        Application.LoadLevel(Application.loadedLevel + 1);

    }





    // Update is called once per frame

    void Update ()

    {

        // GetKey stays true on every frame the key is held, so LoadLevel can be asked for again on
        // each frame until the scene changes.
        if (Input.GetKey(KeyCode.Escape))

        {

            Application.LoadLevel(14);

        }



    }

}
