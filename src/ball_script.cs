/*
 * Watches a rolling ball's physics and reports outcomes through static flags on banda: it stops
 * after touching bunker or terrain, splashes and is removed in water, is removed on entering
 * range, or flags entering the hole. While the ball touches bunker or terrain, each physics step
 * applies rolling drag, which drops to zero once that contact ends.
 */
using UnityEngine;

public class ball_script : MonoBehaviour {
  
  public GameObject water_fountain, water_splash;
  private bool isgrounded = false;
  /// <summary>
  /// Static, so every ball shares it; set when the ball hits bunker or terrain and cleared in
  /// Start.
  /// </summary>
  public static bool thapa;
  
  // Use this for initialization
  void Start () {
    thapa = false;
  }
  
  void FixedUpdate () {
    // Freezing needs both a slow spin and thapa, so a slow-spinning ball that has not yet landed
    // keeps moving.
    if(rigidbody.angularVelocity.magnitude < 0.8f && thapa)
    {
      rigidbody.constraints = RigidbodyConstraints.FreezeAll;
      banda.ball_stop = true;
    }
    
    if(!isgrounded)
      rigidbody.drag = 0f;
    
    // Cleared each physics step and set again by OnCollisionStay while contact lasts, so the drag
    // falls to zero once the ball is airborne.
    isgrounded = false;
  }
  
  void OnCollisionEnter(Collision other)
  {
    if(other.collider.gameObject.name.Contains("bunker") || other.collider.gameObject.name.Contains("Terrain"))
      thapa = true;
  }
  
  void OnTriggerEnter(Collider other)
  {
    if(other.collider.gameObject.name.Contains("Water"))
    {
      Instantiate(water_fountain, transform.position, Quaternion.identity);
      Instantiate(water_splash, transform.position, Quaternion.identity);
      banda.water_hazard = true;
      Destroy(this.gameObject);
    }
    
    if(other.collider.gameObject.name.Contains("range"))
    {
      banda.out_bounds = true;
      Destroy(this.gameObject);
    }
    
    if(other.collider.gameObject.name.Contains("hole"))
      banda.ball_hole = true;
  }
  
  void OnCollisionExit(Collision other)
  {
    isgrounded = false;
  }
  
  void OnCollisionStay(Collision other)
  {
    if(other.collider.gameObject.name.Contains("bunker") || other.collider.gameObject.name.Contains("Terrain"))
    {
      isgrounded = true;

      // Putter shots get lighter drag, 0.5 against 1.5, so the ball rolls farther.
      if(!banda.is_putter)
        rigidbody.drag = 1.5f;
      else
        rigidbody.drag = .5f;
    }
  }
}
