using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class Op : MonoBehaviour {
    // Use this for initialization
    void Start()
    {
        StartCoroutine(Exitop());
    }

    // Update is called once per frame
    void Update()
    {

    }
    private IEnumerator Exitop()
    {
        // The intro runs for 6.8 seconds of scaled time, then the menu loads.
        yield return new WaitForSeconds(6.8f);
        SceneManager.LoadScene("Interface");
    }
}
