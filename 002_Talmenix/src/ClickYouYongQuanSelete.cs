/*
 * Plays this object's "play" animator trigger and its particle effect when a left click's ray
 * passes through any collider named like this object, accepting at most one click every three
 * seconds.
 */
using UnityEngine;

public class ClickYouYongQuanSelete : MonoBehaviour {

    private Animator anima;
    public ParticleSystem particle;

    private float time=3;
  // Use this for initialization
  void Start ()
  {
      anima = GetComponent<Animator>();
  }
  
  // Update is called once per frame
  void Update ()
  {
      if(Input.GetMouseButtonDown(0) && time>0)
      {
          ClickCheck();
          // time is zeroed to block further clicks, and Late restores it three seconds later.
          Invoke("Late", 3);
          time = 0;
      }

	}

    void ClickCheck()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit[] hit = Physics.RaycastAll(ray);
        foreach(RaycastHit hitObj in hit)
        {
            if(hitObj.collider.name==transform.name)
            {
                anima.SetTrigger("play");
                particle.Play();
            }
        }
    }
    void Late()
    {
        time = 3;
    }
}
