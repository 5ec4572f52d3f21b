using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[DisallowMultipleComponent]
public class CoinPopup : MonoBehaviour
{
    TextMeshPro _text;
    void Awake()
    {
        _text = GetComponent<TextMeshPro>();
    }
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void Reset()
    {
        // Unity also sends Reset in the editor, before Awake has cached the text.
        _text = GetComponent<TextMeshPro>();
        transform.localPosition = Vector3.zero;
        _text.color = "#FBFF00FF".HexToColor();
    }

    public void StartAnimation()
    {
        Reset();
        // Stops leftover tweens from an earlier use before new ones start.
        transform.DOKill();
        transform.DOLocalMoveY(1, 1);
        _text.DOKill();
        _text.DOColor(_text.color.WithAlpha(0), 1.2f).OnComplete(() =>
        {
            // Returns the parent object to the pool, so this popup must sit under the pooled root
            // object.
            PoolController.Instance.ReturnPooledObject(PoolController.PoolType.CoinPopup, transform.parent.gameObject);
        });
    }
}
