using UnityEngine;
using System.Collections;

/// <summary>
/// A pooled popup of the gameplay UI (score, coin, gold box, red bag or word): it shows where the
/// pickup happened, flies along a Bezier curve to its end point and then hides itself, which
/// returns it to the controller's pool.
/// </summary>
public class ShowGetGoldCoin : MonoBehaviour
{
    public UILabel scoreLabel;
    public UILabel wordsLabel;
    public UISprite doubleIcon;

    public Vector3 flyEndPoint;
    public Transform[] bezierP2;
    public Transform[] bezierP3;

    public float stayTime = 0.3f; //先停留再飞
    public float flyTime = 0.5f;

    public void SetFlyEndPoint(Vector3 flyPoint)
    {
        flyEndPoint = flyPoint;
    }

    public void SetBezierP2(Transform[] p2)
    {
        bezierP2 = p2;
    }

    public void SetBezierP3(Transform[] p3)
    {
        bezierP3 = p3;
    }

    public void SetScore(int score)
    {
        if (scoreLabel != null)
        {
            scoreLabel.text = "+" + score;
        }
    }

    /// <summary>
    /// The double mark follows GoldCoinStep being 2, as on the pause panel.
    /// </summary>
    public void SetIcon()
    {
        if (doubleIcon != null)
        {
            doubleIcon.gameObject.SetActive(PlayerSession.getInstance().GoldCoinStep == 2);
        }
    }

    public void ShowWords(string words)
    {
        if (wordsLabel != null)
        {
            wordsLabel.text = words;
        }
    }

    public void Show()
    {
        StopCoroutine("Fly");
        StartCoroutine("Fly");
    }

    /// <summary>
    /// Stops a flight under way and hides the popup at once; harmless on a hidden one.
    /// </summary>
    public void Dispear()
    {
        StopCoroutine("Fly");
        gameObject.SetActive(false);
    }

    IEnumerator Fly()
    {
        yield return new WaitForSeconds(stayTime);
        Vector3 start = transform.localPosition;
        // One control point is picked at random from each set, so flights differ a little.
        Bezier bezier = new Bezier(start, RandomPoint(bezierP2, start), RandomPoint(bezierP3, flyEndPoint), flyEndPoint);
        float time = 0f;
        while (time < flyTime)
        {
            transform.localPosition = bezier.GetPointAtTime(time / flyTime);
            time += Time.deltaTime;
            yield return null;
        }
        transform.localPosition = flyEndPoint;
        Dispear();
    }

    Vector3 RandomPoint(Transform[] points, Vector3 otherwise)
    {
        if (points == null || points.Length == 0)
        {
            return otherwise;
        }
        return points[Random.Range(0, points.Length)].localPosition;
    }
}
