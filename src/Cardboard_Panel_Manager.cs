using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Cardboard_Panel_Manager : MonoBehaviour
{
    // this manager requires a reference to an Animator component. If you're going this route and are using the mecanim animation system, you'll need to derive
    // from MonoBehaviour such that you can fire off your animations, etc.
    public Animator initiallyOpen;
    /// <summary>
    /// Index 0 is the menu-appear sound and index 1 the click; both Play_ methods need at least two
    /// clips.
    /// </summary>
    public AudioClip[] main_menu_sfx;

    // Parameter ID in the animator which determines if the cardboard panel is opened
    private int m_OpenParameterId;

    // Currently open cardboard panel
    private Animator m_Open;

    // GameObject that was selected just before the cardboard panel was opened
    private GameObject m_PreviouslySelected;

    // Animator state and transition names we need to check against.
    const string k_OpenTransitionName = "Open";
    const string k_ClosedStateName = "Closed";

    public void OnEnable()
    {
        // Convert the parameter name to a hash for better efficiency (especially on IL2CPP builds).
        m_OpenParameterId = Animator.StringToHash(k_OpenTransitionName);

        if (initiallyOpen == null)
            return;

        OpenPanel(initiallyOpen);
    }

    public void OpenPanel(Animator anim)
    {
        // Reopening the panel that is already open does nothing, so it doesn't close and reopen
        // itself.
        if (m_Open == anim)
            return;

        // Activate the new panel
        anim.gameObject.SetActive(true);

        // The selection is read before CloseCurrent, because closing changes it.
        var newPanelLastSelected = EventSystem.current.currentSelectedGameObject;
        // Moving the panel to the last sibling draws it on top of the others.
        anim.transform.SetAsLastSibling();

        CloseCurrent();

        // Stored after CloseCurrent, which used the old value to restore focus.
        m_PreviouslySelected = newPanelLastSelected;

        // Set the new panel as then open one
        m_Open = anim;
        m_Open.SetBool(m_OpenParameterId, true);

        // Find the first Selectable in the new panel
        GameObject go = FindFirstEnabledSelectable(anim.gameObject);

        SetSelected(go);
    }

    static GameObject FindFirstEnabledSelectable(GameObject gameObject)
    {
        GameObject go = null;
        // Passing true includes inactive children, but IsActive then skips them.
        var selectables = gameObject.GetComponentsInChildren<Selectable>(true);
        foreach (var selectable in selectables)
        {
            if (selectable.IsActive() && selectable.IsInteractable())
            {
                go = selectable.gameObject;
                break;
            }
        }
        // Null when the panel has no active interactable Selectable, which clears the selection.
        return go;
    }

    public void CloseCurrent()
    {
        if (m_Open == null)
            return;

        // Reset the open bool on the animator, and start off the DisablePanelDeleyed coroutine to deactivate the GameObject once the closing animation has finished, and do some clean up
        m_Open.SetBool(m_OpenParameterId, false);

        SetSelected(m_PreviouslySelected);

        // Deactivation is deferred so the closing animation can play first.
        StartCoroutine(DisablePanelDeleyed(m_Open));

        m_Open = null;
    }

    IEnumerator DisablePanelDeleyed(Animator anim)
    {
        bool closedStateReached = false;
        bool wantToClose = true;
        // Stops early if the panel is reopened mid-close, so a reopened panel is not disabled.
        while (!closedStateReached && wantToClose)
        {
            if (!anim.IsInTransition(0))
                closedStateReached = anim.GetCurrentAnimatorStateInfo(0).IsName(k_ClosedStateName);

            wantToClose = !anim.GetBool(m_OpenParameterId);

            yield return new WaitForEndOfFrame();
        }

        if (wantToClose)
            anim.gameObject.SetActive(false);
    }

    private void SetSelected(GameObject go)
    {
        EventSystem.current.SetSelectedGameObject(go);
        // Selection is cleared right after being set, so no element keeps keyboard focus.
        EventSystem.current.SetSelectedGameObject(null);
    }


    public void Play_klik(){
		GetComponent<AudioSource>().clip = main_menu_sfx [1];
		GetComponent<AudioSource>().volume = 1f;
		// A playing sound is not restarted, so a click during another sound only swaps the clip
		// and volume.
		if (!GetComponent<AudioSource>().isPlaying)
			GetComponent<AudioSource>().Play ();
	}

	public void Play_menu_appear(){
		GetComponent<AudioSource>().clip = main_menu_sfx [0];
		GetComponent<AudioSource>().volume = .5f;
		if (!GetComponent<AudioSource>().isPlaying)
			GetComponent<AudioSource>().Play ();
	}
}
