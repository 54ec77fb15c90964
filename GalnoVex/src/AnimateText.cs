/*
 * Floats a UI Text upward and fades it out, then destroys its GameObject; the work is done per
 * fixed step, so timing follows fixedDeltaTime.
 */
using UnityEngine;
using UnityEngine.UI;
public class AnimateText : MonoBehaviour 
 {
     float timeAnimating;
     bool doneAnimating;
     const float timeToAnimate = .6f;
     const float animSpeed = .01f;
     Text text;
     Color initialColor;
     Color fadedColor;
     
     void Awake () 
     {
         text = GetComponent<Text>();
         initialColor = text.color;
         fadedColor = new Color(initialColor.r, initialColor.g, initialColor.b, 0);
     }
     void FixedUpdate () 
     {
         if(doneAnimating)
             Destroy(gameObject);
         else
         {
             transform.Translate(0, animSpeed, 0);
             // Alpha follows the elapsed time before that time is advanced, e.g. the text is half
             // faded at 0.3 of 0.6 s; destruction comes on the step after the limit is reached.
             text.color = Color.Lerp(initialColor, fadedColor, (timeAnimating/timeToAnimate));
             timeAnimating += Time.fixedDeltaTime;
             if(timeAnimating >= timeToAnimate)
                 doneAnimating = true;
         }
     }
 }
