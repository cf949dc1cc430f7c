/*
 * Drag-scrolls a popup's content vertically. Depending on IsRequestPopup, each instance handles
 * either MainMenu's friends-popup events or its request-popup events, plus TabSelector's bounds
 * event that switches the active area. Opening resets the areas to y 0, computes the scroll limit
 * from the item count, and tweens this object to the origin before enabling the scroll camera.
 * Update then moves the active area by the touch's vertical movement, clamped to BoundsInY.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class Scroll : MonoBehaviour
{
    public Camera ScrollCamera;
    [Range(0.0f, 1.0f)]
    public float MinDrag;
    [Range(1f, 10f)]
    public float ScrollSmoothFactor;
    /// <summary>
    /// x is the lowest and y the highest local y the active area may take.
    /// </summary>
    public Vector2 BoundsInY;
    public GameObject[] ScrollAreas;

    public bool IsRequestPopup;

    private Vector3
        position;

    private Ray
        ray;

    private RaycastHit
        hit;

    private bool
        isDownInTouchArea;

    private float
        startY,
        stopY,
        tempY,
        diffY;

    private bool
        isScrolling;

    private float
        startTime;

    private float
        totalTime,
        totalDistance;

    /// <summary>
    /// The area Update moves. It stays null, so nothing scrolls, until an open handler or
    /// TabSelector assigns it.
    /// </summary>
    private GameObject ScrollArea;

    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    void OnEnable()
    {
        // The handlers are removed again in OnDisable and OnDestroy. Removing a handler that is
        // not subscribed does nothing, so the second removal is harmless.
        TabSelector.SetBoundsEvent += SetBoundsEventHandler;
        if (!IsRequestPopup)
        {
            MainMenu.PopupEvent += PopupEventHandler;
            MainMenu.ClosePopupEvent += ClosePopupEventHandler;
        }
        else
        {
            MainMenu.RequestPopupEvent += RequestPopupEventHandler;
            MainMenu.CloseRequestPopupEvent += CloseRequestPopupHandler;
        }
    }

    void OnDisable()
    {
        TabSelector.SetBoundsEvent -= SetBoundsEventHandler;
        if (!IsRequestPopup)
        {
            MainMenu.PopupEvent -= PopupEventHandler;
            MainMenu.ClosePopupEvent -= ClosePopupEventHandler;
        }
        else
        {
            MainMenu.RequestPopupEvent -= RequestPopupEventHandler;
            MainMenu.CloseRequestPopupEvent -= CloseRequestPopupHandler;
        }
    }

    void OnDestroy()
    {
        TabSelector.SetBoundsEvent -= SetBoundsEventHandler;
        if (!IsRequestPopup)
        {
            MainMenu.PopupEvent -= PopupEventHandler;
            MainMenu.ClosePopupEvent -= ClosePopupEventHandler;
        }
        else
        {
            MainMenu.RequestPopupEvent -= RequestPopupEventHandler;
            MainMenu.CloseRequestPopupEvent -= CloseRequestPopupHandler;
        }
    }

    private void PopupEventHandler()
    {
        MainMenu.IsFBPopupOpened = true;
        MainMenu.ActiveFriendsList = 0;
        Vector3 vec = ScrollAreas[0].transform.localPosition;
        vec.y = 0;
        ScrollAreas[0].transform.localPosition = vec;
        ScrollAreas[1].transform.localPosition = vec;
        ScrollAreas[0].SetActive(true);
        ScrollAreas[1].SetActive(true);
        MainMenu.Instance.MakeListSelected();
        ScrollArea = ScrollAreas[0];
        GetImage[] images = ScrollAreas[0].GetComponentsInChildren<GetImage>();
        BoundsInY.x = 0;
        // Up to 12 tiles need no scrolling, and each extra tile adds 0.5 of travel; for example,
        // 20 tiles give an upper bound of 4.
        int temp = images.Length - 12;
        if (temp > 0)
        {
            BoundsInY.y = temp * 0.5f;
        }
        else
        {
            BoundsInY.y = 0;
        }
        // Both areas are active while MakeListSelected runs; only area 0 stays shown afterwards.
        ScrollAreas[1].SetActive(false);
        // Slides this object to the origin over half a second, then calls OnScrollCamera.
        iTween.MoveTo(gameObject, iTween.Hash("position", Vector3.zero, "time", 0.5f, "oncomplete", "OnScrollCamera"));
    }

    private void RequestPopupEventHandler()
    {
        MainMenu.IsFBPopupOpened = true;
        MainMenu.ActiveRequestsList = 0;
        Vector3 vec = ScrollAreas[0].transform.localPosition;
        vec.y = 0;
        ScrollAreas[0].transform.localPosition = vec;
        ScrollAreas[1].transform.localPosition = vec;
        ScrollAreas[0].SetActive(true);
        ScrollAreas[1].SetActive(false);
        ScrollArea = ScrollAreas[0];
        Request[] requests = ScrollAreas[0].GetComponentsInChildren<Request>();
        BoundsInY.x = 0;
        // Up to 5 request rows need no scrolling, and each extra row adds 1.05, the row spacing
        // used by ShowRequests; for example, 8 rows give 3.15.
        int temp = requests.Length - 5;
        if (temp > 0)
        {
            BoundsInY.y = temp * 1.05f;
        }
        else
        {
            BoundsInY.y = 0;
        }
        iTween.MoveTo(gameObject, iTween.Hash("position", Vector3.zero, "time", 0.5f, "oncomplete", "OnScrollCamera"));
    }

    void OnScrollCamera()
    {
        ScrollCamera.gameObject.SetActive(true);
    }

    void Update()
    {
        if (!ScrollArea)
        {
            return;
        }
        if (Input.touchCount <= 0)
        {
            return;
        }
        // Movement uses the world y of the first touch, while press, hold and release come from
        // mouse button 0, which Unity also reports for touches.
        position = ScrollCamera.ScreenToWorldPoint(Input.GetTouch(0).position);
        ray = ScrollCamera.ScreenPointToRay(Input.mousePosition);

        if (Input.GetMouseButtonDown(0) && !isDownInTouchArea)
        {
            // A drag starts only when the press hits a collider tagged "Scroll".
            if (Physics.Raycast(ray, out hit) && hit.collider.tag == "Scroll")
            {
                isDownInTouchArea = true;
                startY = position.y;
                stopY = position.y;
                tempY = position.y;
                startTime = Time.time;
            }
        }
        // Each frame the finger's movement is multiplied by ScrollSmoothFactor, clamped, and then
        // approached halfway. For example, a 0.1 move with factor 4 targets +0.4 and moves the
        // area 0.2 in that frame.
        if (Input.GetMouseButton(0) && isDownInTouchArea)
        {
            stopY = position.y;
            diffY = stopY - tempY;
            tempY = stopY;
            Vector3 pos = ScrollArea.transform.localPosition;
            diffY *= ScrollSmoothFactor;
            pos.y += diffY;
            pos.y = Mathf.Clamp(pos.y, BoundsInY.x, BoundsInY.y);
            ScrollArea.transform.localPosition = Vector3.Lerp(ScrollArea.transform.localPosition, pos, 0.5f);
        }
        // Release ends the drag and records its duration and total distance.
        if (Input.GetMouseButtonUp(0) && isDownInTouchArea)
        {
            stopY = position.y;
            isDownInTouchArea = false;
            isScrolling = false;
            totalTime = Time.time - startTime;
            totalDistance = stopY - startY;
        }
    }

    private void SetBoundsEventHandler(int current, Vector2 BoundsY)
    {
        // TabSelector chooses which area scrolls and supplies that area's bounds.
        ScrollArea = ScrollAreas[current];
        BoundsInY = BoundsY;
    }

    private void ClosePopupEventHandler()
    {
        MainMenu.IsFBPopupOpened = false;
        // The camera is hidden first, then the popup slides to y 30.
        ScrollCamera.gameObject.SetActive(false);
        iTween.MoveTo(gameObject, iTween.Hash("y", 30, "time", 0.5f));
    }
    private void CloseRequestPopupHandler()
    {
        MainMenu.IsFBPopupOpened = false;
        // Removes the popup's GameObject with this component. OnDestroy then drops the event
        // subscriptions.
        Destroy(gameObject);
    }
}
