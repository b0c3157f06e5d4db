/*
 * Gives the assigned cloud a constant rightward drift and sets the parallax speed from the arrow
 * keys each frame.
 */
using UnityEngine;

public class FreeParallaxDemo : MonoBehaviour {

    public FreeParallax parallax;
    public GameObject cloud;

    private void Start(){
        if (cloud != null)
            cloud.GetComponent<Rigidbody2D>().velocity = new Vector2 (0.1f, 0f);
    }

    private void Update()
    {
        if (parallax != null)
        {
            // Left is checked first, so holding both arrows gives speed 15. Releasing both keys
            // sets the speed to 0 and stops the scroll.
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                parallax.Speed = 15;
            }
            else if (Input.GetKey(KeyCode.RightArrow))
            {
                parallax.Speed = -15;
            }
            else
            {
                parallax.Speed = 0;
            }
        }
    }

}
