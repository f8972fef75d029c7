using UnityEngine;

public class DialogeCompletionScript : MonoBehaviour
{
    public GameObject controls;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void CompleteAnimation()
    {
        // controls must be assigned in the Inspector, otherwise this call throws.
        controls.SetActive(true);
    }
}
