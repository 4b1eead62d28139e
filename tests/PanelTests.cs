/*
 * Checks menu panels and gaze hotspots. Opening a panel shows it and closes the current one, and
 * the old panel is only deactivated once its animator reaches the Closed state. Each hotspot
 * presses its button once after about 1.6 seconds, while its scale shrinks from 0.4. The click
 * counters count button presses, so double clicks would show as a count above 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class PanelTests : Play
{
    [Fact]
    public void opening_a_panel_closes_the_old_one_once_it_reaches_Closed()
    {
        var manager = Scene.Add<Cardboard_Panel_Manager>();
        var options = At("options", "-", 0, 0, 0, typeof(Animator)).GetComponent<Animator>();
        Scene.Wake();
        // Wake opens the initial panel by setting its Open flag.
        Assert.True(manager.initiallyOpen.GetBool("Open"));
        options.gameObject.SetActive(false);

        manager.OpenPanel(options);
        Assert.True(options.gameObject.activeSelf);
        Assert.True(options.GetBool("Open"));
        // Opening a panel clears the UI selection.
        Assert.Null(EventSystem.current.currentSelectedGameObject);
        Assert.False(manager.initiallyOpen.GetBool("Open"));
        Run(0.5f);
        // Half a second is not enough to deactivate the old panel. It stays active until its
        // animator is put in the Closed state, then it is gone within 0.05 seconds.
        Assert.True(manager.initiallyOpen.gameObject.activeSelf);
        manager.initiallyOpen.Play("Closed");
        Run(0.05f);
        Assert.False(manager.initiallyOpen.gameObject.activeSelf);

        manager.CloseCurrent();
        Assert.False(options.GetBool("Open"));
        manager.OpenPanel(options);
        // The options panel is the current one here, so reaching Closed must not deactivate it.
        options.Play("Closed");
        Run(0.1f);
        Assert.True(options.gameObject.activeSelf);
    }

    [Fact]
    public void hotspots_click_their_button_once_at_scale_0_4()
    {
        var hotspot = Scene.Add<Hotspot_options>();
        var remote = Scene.Add<Hotspot_remote>();
        Scene.Fill();
        int clicks = 0, remoteClicks = 0;
        hotspot.Hot_op_but.onClick.AddListener(() => clicks++);
        remote.Hot_op_but = hotspot.Hot_op_but;
        remote.Hotspot_op.gameObject.name = "remote_op";
        remote.Hot_op_but = remote.Hot_remote_but.gameObject.AddComponent<Button>();
        remote.Hot_op_but.onClick.AddListener(() => remoteClicks++);
        Scene.Wake();
        Assert.True(remote.Hot_remote_but.interactable);
        Run(1f);
        Assert.Equal(0, clicks);
        // After one second the scale has shrunk from 0.4 but no click has happened yet. The click
        // comes by 1.6 seconds, when the scale is down to 0.05–0.1.
        Assert.InRange(hotspot.transform.localScale.x, 0.15f, 0.4f);
        Run(0.6f);
        Assert.Equal(1, clicks);
        Assert.Equal(1, remoteClicks);
        Assert.True(hotspot.Hotspot_op.GetBool("Pressed"));
        // After its click, the remote button is disabled until the object is re-enabled, as the
        // last lines check.
        Assert.False(remote.Hot_remote_but.interactable);
        Assert.True(remote.hot_remote_anim.GetBool("Disabled"));
        Assert.InRange(hotspot.transform.localScale.x, 0.05f, 0.1f);

        remote.gameObject.SetActive(false);
        remote.gameObject.SetActive(true);
        Assert.True(remote.Hot_remote_but.interactable);
    }
}
