// Replacement for 2D Toolkit's UI items (a Unity asset that no registry serves), written for this
// project from its callers: an item that the host presses, drags and releases, the controls built on
// it, and the manager that raises OnInputUpdate every frame.
using System;
using UnityEngine;

public struct tk2dUITouch
{
	public Vector2 position;
}

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnDown;
	public event Action OnRelease;
	public event Action OnClick;

	public tk2dUITouch Touch { get; private set; }

	// For the host: a finger goes down on the item at a screen point.
	public void Press(Vector2 screenPoint)
	{
		Drag(screenPoint);
		if (OnDown != null)
		{
			OnDown();
		}
	}

	// For the host: the finger moves; the item's controls follow it in the next frames.
	public void Drag(Vector2 screenPoint)
	{
		Touch = new tk2dUITouch { position = screenPoint };
	}

	// For the host: the finger goes up over the item.
	public void Release()
	{
		if (OnRelease != null)
		{
			OnRelease();
		}
		if (OnClick != null)
		{
			OnClick();
		}
	}
}

public class tk2dUIBaseItemControl : MonoBehaviour
{
	public tk2dUIItem uiItem;
}

public class tk2dUIUpDownButton : MonoBehaviour
{
}

public class tk2dUIManager : MonoBehaviour
{
	private static tk2dUIManager instance;

	public event Action OnInputUpdate;

	public static tk2dUIManager Instance
	{
		get
		{
			if (!instance)
			{
				instance = new GameObject("tk2dUIManager").AddComponent<tk2dUIManager>();
			}
			return instance;
		}
	}

	public static tk2dUIManager Instance__NoCreate
	{
		get { return instance ? instance : null; }
	}

	public Camera GetUICameraForControl(GameObject control)
	{
		return Camera.main;
	}

	void Update()
	{
		if (OnInputUpdate != null)
		{
			OnInputUpdate();
		}
	}
}

// While pressed, its object follows the touch, as the rooms' own slide scripts do.
public class tk2dUIDragItem : tk2dUIBaseItemControl
{
	private bool isBtnActive;
	private Vector3 offset = Vector3.zero;

	void OnEnable()
	{
		if (uiItem)
		{
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}

	void OnDisable()
	{
		if (uiItem)
		{
			uiItem.OnDown -= ButtonDown;
			uiItem.OnRelease -= ButtonRelease;
		}
		if (isBtnActive && tk2dUIManager.Instance__NoCreate != null)
		{
			ButtonRelease();
		}
	}

	void UpdatePosition()
	{
		transform.position = TouchPosition() + offset;
	}

	Vector3 TouchPosition()
	{
		Camera uiCamera = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		Vector3 pos = uiCamera.ScreenToWorldPoint(new Vector3(uiItem.Touch.position.x, uiItem.Touch.position.y, transform.position.z - uiCamera.transform.position.z));
		pos.z = transform.position.z;
		return pos;
	}

	public void ButtonDown()
	{
		if (!isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate += UpdatePosition;
		}
		isBtnActive = true;
		offset = transform.position - TouchPosition();
	}

	public void ButtonRelease()
	{
		if (isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate -= UpdatePosition;
		}
		isBtnActive = false;
	}
}
