using UnityEngine;

/// <summary>
/// Open and close handlers in UIEventListener.VoidDelegate form, so they can be hooked to buttons.
/// </summary>
public interface PanelUIEventListenerRemote
{
    void OpenPanel(GameObject go);

    void ClosePanel(GameObject go);
}
