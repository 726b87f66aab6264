// Stand-in of NGUI's widgets (UIWidget, UILabel, UISprite, UITexture) and UIPanel/UIDrawCall: they hold their values, nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int depth;
    public int width = 100;
    public int height = 100;

    public float alpha { get { return color.a; } set { color.a = Mathf.Clamp01(value); } }
}

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline }

    public string text = "";
    public Effect effectStyle = Effect.None;
    public Color effectColor = new Color(0f, 0f, 0f, 1f);
    public Color gradientTop = Color.white;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f, 1f);
}

public class UISprite : UIWidget
{
    public string spriteName = "";
    [SerializeField] float mFillAmount = 1f;

    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UITexture : UIWidget
{
    [SerializeField] Material mMaterial;

    /// <summary>
    /// With no material assigned, this stub makes and keeps a new one, whereas NGUI's UITexture
    /// returns null.
    /// </summary>
    public Material material { get { return mMaterial ?? (mMaterial = new Material()); } set { mMaterial = value; } }
}

public class UIDrawCall
{
    public enum Clipping { None, SoftClip }
}

public class UIPanel : MonoBehaviour
{
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
}
