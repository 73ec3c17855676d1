/*
 * Handles the rate-us prompt: Yes opens a parental gate under this prompt's parent and listens to
 * its outcome. Passing the gate calls rateus and destroys the gate and the prompt; quitting the
 * gate destroys only the gate.
 */
using UnityEngine;
using UnityEngine.UI;
public class UI_EvaluteCon : MonoBehaviour
{
    ParentalGate parentalGate;
    // Use this for initialization
    void Start()
    {

    }


    public void YesBtnClcik(Button button)
    {
        AudioManager.instance.PlayButtonSound();
        parentalGate = UIManager.instance.ShowParentalGate(transform.parent);
        parentalGate.onParentAgree += OnParentAgree;
        parentalGate.onParentNotAgree += OnParentNotAgree;
    }

    public void QuitBtnClcik(Button button)
    {
        AudioManager.instance.PlayButtonSound();
        Destroy(this.gameObject);
    }


    void OnParentAgree()
    {
        AnalyAdapter.getInstance().rateus();
        // Handlers are detached before the gate is destroyed.
        parentalGate.onParentAgree -= OnParentAgree;
        parentalGate.onParentNotAgree -= OnParentNotAgree;
        Destroy(parentalGate.gameObject);
        Destroy(this.gameObject);
    }

    /// <summary>
    /// The prompt is kept, so Yes can open a new gate.
    /// </summary>
    void OnParentNotAgree()
    {
        parentalGate.onParentAgree -= OnParentAgree;
        parentalGate.onParentNotAgree -= OnParentNotAgree;
        Destroy(parentalGate.gameObject);
    }
}
