/*
 * Turns taps on this object's collider into scene actions. OnMouseDown converts the pointer to
 * world space and passes it to AddMask, which picks one of four modes from GameManager flags.
 * Football1 sends up to four slime balls to fixed slots, Football stacks balls under Container,
 * checkhand sends a hand to the tap point and lets Donehand stamp a print there, and otherwise a
 * topping is dropped. The counters A, B and C last as long as the component and decide draw order,
 * slot choice and when the Next buttons or the finish effects appear.
 */
using System;
using DG.Tweening;
using UnityEngine;
using elnerex_namespace;

public class EatScript1 : MonoBehaviour
{

      /// <summary>
      /// Only its z is read, as the depth for ScreenToWorldPoint; nothing in this class assigns it,
      /// so that depth stays 0.
      /// </summary>
      Vector3 screenPoint;

      Vector3 offset;

      /// <summary>
      /// Holds the last tap position, so Donehand can place the hand print where the tap was even
      /// though DOTween calls it without arguments.
      /// </summary>
      public float xay, yay;

      public event Action ActionDownEvent, ActionMoveEvent, ActionUpEvent;

      int i;

      EatRect1 fsScript = new EatRect1();

      void OnMouseDown()
      {
            offset = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
            AddMask(offset.x, offset.y);
            Cursor.visible = true;
            if (ActionDownEvent != null)
            {
                  ActionDownEvent();
            }

      }
      /// <summary>
      /// A starts at 3 and is raised before use, so the first item gets sorting order 4 and each
      /// later one draws above the earlier ones. B counts steps and is shared by the Football1 and
      /// checkhand branches. C starts at 4 and is used by the Football branch.
      /// </summary>
      int A = 3, B, C = 4;

      public void AddMask(float x, float y)
      {
            A = A + 1;
            GameManager.Instance.topint = A;
            xay = x;
            yay = y;
            if (GameManager.Instance.Football1 == true)
            {

                  // After four balls (B from 0 to 3), later taps in this mode place nothing,
                  // though A still rises.
                  if (B > 3)
                  {
                  }
                  else
                  {
                        GameObject slimeBall = Instantiate(FindObjectOfType<FootballScene>().Fotbalslime
                             , new Vector3(xay, yay, 0), Quaternion.identity);
                        slimeBall.transform.DOPunchRotation(new Vector3(0, 0, 180), 1, 1, 1f).SetEase(Ease.Linear);
                        slimeBall.GetComponent<SpriteRenderer>().sprite = FindObjectOfType<FootballScene>().Balls[GameManager.Instance.Ballint];
                        slimeBall.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = FindObjectOfType<FootballScene>().ColorSlime[0];
                        slimeBall.transform.parent = GameObject.Find("Main").transform;
                        // The clip is started only when idle, so quick taps don't restart it.
                        if (!GameObject.Find("POKE1").GetComponent<AudioSource>().isPlaying == true)
                        {
                              GameObject.Find("POKE1").GetComponent<AudioSource>().Play();
                        }
                        // B picks the child of Main that the ball jumps to: the first tap goes to
                        // child 0 and the fourth to child 3. The fourth tap also slides Next2 to x
                        // 4 and hides the hand hint.
                        switch (B)
                        {

                              case 0:
                                    slimeBall.transform.DOJump(GameObject.Find("Main").transform.GetChild(0).gameObject.transform.position, 1, 1, 1f, false).SetEase(Ease.Linear);
                                    break;
                              case 1:
                                    slimeBall.transform.DOJump(GameObject.Find("Main").transform.GetChild(1).gameObject.transform.position, 1, 1, 1f, false).SetEase(Ease.Linear);
                                    break;
                              case 2:
                                    slimeBall.transform.DOJump(GameObject.Find("Main").transform.GetChild(2).gameObject.transform.position, 1, 1, 1f, false).SetEase(Ease.Linear);
                                    break;
                              case 3:
                                    slimeBall.transform.DOJump(GameObject.Find("Main").transform.GetChild(3).gameObject.transform.position, 1, 1, 1f, false).SetEase(Ease.Linear);
                                    GameObject.Find("Next2").transform.DOMoveX(4, 1).SetEase(Ease.Linear);
                                    GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
                                    break;

                        }
                        B++;
                  }
            }

            else if (GameManager.Instance.Football == true)
            {
                  // C is raised before use, so the first ball has sorting order 5. By the fourth
                  // ball C is 8 and Next1 starts sliding in, and every later tap sends that tween
                  // again.
                  C++;
                  GameObject ball = Instantiate(FindObjectOfType<FootballScene>().Footballsss
                          , new Vector3(xay, yay, 0), Quaternion.identity);
                  ball.transform.DOPunchRotation(new Vector3(0, 0, 180), 1, 1, 1f).SetEase(Ease.Linear);
                  ball.transform.parent = GameObject.Find("Container").transform;
                  ball.GetComponent<SpriteRenderer>().sprite = FindObjectOfType<FootballScene>().Balls[GameManager.Instance.Ballint];
                  ball.GetComponent<SpriteRenderer>().sortingOrder = C;
                  if (!GameObject.Find("POKE").GetComponent<AudioSource>().isPlaying == true)
                  {
                        GameObject.Find("POKE").GetComponent<AudioSource>().Play();
                  }
                  if (C >= 8)
                  {
                        GameObject.Find("Next1").transform.DOMoveX(4, 1).SetEase(Ease.Linear);
                  }

            }

            else if (GameManager.Instance.checkhand == true)
            {
                  GameObject.Find("hand").transform.DOMove(new Vector2(x, y), 0.5f).OnComplete(Donehand);

                  // Blocks further taps until the hand has come back and ColEnab turns the
                  // collider on again, so only one hand trip runs at a time.
                  gameObject.GetComponent<BoxCollider>().enabled = false;
                  // Counts hand presses; Donehand ends the activity when this count reaches 7.
                  B++;
            }
            else
            {
                  GameObject topping = Instantiate(FindObjectOfType<Toppinghallowen>().Chrac[GameManager.Instance.Topval], new Vector3(x, y, 0), Quaternion.identity);
                  GameObject.Find("squeez").GetComponent<AudioSource>().Play();
                  topping.transform.parent = GameObject.Find("mix-6").transform;
                  topping.transform.DOPunchScale(new Vector2(0.5f, 0.5f), 1, 1, 0.5f);
                  topping.transform.DOPunchRotation(new Vector3(0, 0, 180), 1, 1, 0.5f);
                  topping.GetComponent<SpriteRenderer>().sortingOrder = A;
            }

      }

      void ColEnab()
      {
            gameObject.GetComponent<BoxCollider>().enabled = true;
      }

      void Donehand()
      {
            GameObject.Find("squeez").GetComponent<AudioSource>().Play();
            GameObject.Find("hand").transform.DOPunchScale(new Vector2(0.1f, 0.1f), 0.5f, 1, 0.5f);
            GameObject.Find("Flav").transform.DOPunchScale(new Vector2(0.1f, 0.1f), 0.5f, 1, 0.5f);
            // ColorVal, which the colour picker in MixingFlavour sets, selects the print prefab.
            GameObject HandObj = Instantiate(FindObjectOfType<handScript>().handsprefab[GameManager.Instance.ColorVal], new Vector3(xay, yay, 0), Quaternion.identity);
            HandObj.transform.parent = GameObject.Find("Contain").transform;
            // The fade starts after 1 s and lasts 3 s, so it ends at 4 s, the same moment Destroy
            // removes the print.
            HandObj.GetComponent<SpriteRenderer>().DOFade(0f, 3f).SetEase(Ease.Linear).SetDelay(1f);
            Destroy(HandObj, 4f);
            // The hand drops back 0.5 s after arriving, and the collider is turned on again only
            // when that move ends.
            GameObject.Find("hand").transform.DOMoveY(-2.5f, 0.5f).SetEase(Ease.InOutBack).SetDelay(0.5f).OnComplete(ColEnab);
            // On the seventh completed press, the next button slides in, the elnerex effects play
            // and the home button's DOTween animations with id 1 start.
            if (B == 7)
            {
                  GameObject.Find("next").transform.DOMoveX(3.56f, 1).SetEase(Ease.InOutBack);
                  elnerex.particles_1();
                  elnerex.amazing();
                  GameObject.Find("home").GetComponent<DOTweenAnimation>().DOPlayAllById("1");
            }
      }
}
