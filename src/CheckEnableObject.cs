using UnityEngine;

public class CheckEnableObject : MonoBehaviour
{
    public GameObject Check;

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Turns itself off whenever it is enabled while Check is active, so the two are never shown
    /// together.
    /// </summary>
    private void OnEnable()
    {
        if(Check.gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }
}
