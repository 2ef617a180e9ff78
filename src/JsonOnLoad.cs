/*
 * Loads the Stage1Json text resource, parses it with LitJson and logs four pos1 strings.
 */
using UnityEngine;
using LitJson;

public class JsonOnLoad : MonoBehaviour {
    void Start()
    {

        TextAsset Asset = Instantiate(Resources.Load("Json/Stage1Json")) as TextAsset;
        string test = Asset.text;
        Debug.Log(test);

        JsonData jdTest = JsonMapper.ToObject(test);
        Debug.Log(jdTest);
        // This requires a top-level array of two or more objects, each with a pos1 array of at
        // least two strings.
        string strAns1pos = (string)jdTest[0]["pos1"][0];
        string strAns2pos = (string)jdTest[0]["pos1"][1];
        Debug.Log(strAns1pos);
        Debug.Log(strAns2pos);
        string strAns3pos = (string)jdTest[1]["pos1"][0];
        string strAns4pos = (string)jdTest[1]["pos1"][1];
        Debug.Log(strAns3pos);
        Debug.Log(strAns4pos);
    }
}
