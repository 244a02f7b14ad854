/*
 * Sets the width of stat bars chosen by number. Numbers 0 to 9 show stored power levels out of 5,
 * and 13 to 15 show the displayed plane's strength, fuel and handling as percentages, each with a
 * line marking that plane's maximum. Below 20, a bar redraws once each time its flag in the shared
 * static shouldUpdate array is set. Numbers 21 and 22 track live GamePlay health and fuel every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class AkBarUpdater : MonoBehaviour
{
    public int number;
    public RectTransform maxLine;

    RectTransform rectTransform;
    Vector3 ActualScale;
    Vector2 ActualPosition;
    Vector2 ActualSize;

    /// <summary>
    /// One array for all instances. Its index is a bar's number, and a true entry means that bar
    /// redraws on its next Update.
    /// </summary>
    public static bool[] shouldUpdate;

    public static AkBarUpdater @delegate;

    // Use this for initialization
    void Start()
    {
        @delegate = this;
        rectTransform = (RectTransform)transform;
        ActualScale = rectTransform.localScale;
        ActualPosition = rectTransform.anchoredPosition;
        ActualSize = rectTransform.sizeDelta;

        // The array is created only once, so later instances reuse it. Each instance's Start still
        // marks every bar for redraw.
        if (shouldUpdate == null)
            shouldUpdate = new bool[25];
      
        updateAll();
    }

    public void updateAll()
    {
        // Starts at 1, so index 0 is only ever set by other code, and a bar with number 0 stays
        // unchanged until then.
        for (int i = 1; i < shouldUpdate.Length; i++)
            shouldUpdate[i] = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (number < 20 && shouldUpdate[number])
        {
            if (number < 10)
            {
                // Power levels run from 0 to 5. Level 3 on a bar 150 wide gives 150 × 3 / 5 = 90.
                float barSize = ActualSize.x * PlayerPrefs.GetInt("powerLevel_" + number, 0) / 5f;
                rectTransform.sizeDelta = new Vector2(barSize, rectTransform.sizeDelta.y);
            }

            if (number == 13)
            {
                float barSize = ActualSize.x * PlaneSelection.currentStrength / 100f;
                rectTransform.sizeDelta = new Vector2(barSize, rectTransform.sizeDelta.y);

                // Maps a 0 to 100 maximum onto x positions from -87 to 87: a maximum of 50 puts
                // the line at 0.
                float l = -87 + 174 * PlaneSelection.strengthMaximum[PlaneSelection.currentDisplayPlane] / 100f;
                maxLine.anchoredPosition = new Vector2(l, maxLine.anchoredPosition.y);
            }

            if (number == 14)
            {
                float barSize = ActualSize.x * PlaneSelection.currentFuel / 100f;
                rectTransform.sizeDelta = new Vector2(barSize, rectTransform.sizeDelta.y);

                float l = -87 + 174 * PlaneSelection.fuelMaximum[PlaneSelection.currentDisplayPlane] / 100f;
                maxLine.anchoredPosition = new Vector2(l, maxLine.anchoredPosition.y);
            }

            if (number == 15)
            {
                float barSize = ActualSize.x * PlaneSelection.currentHandling / 100f;
                rectTransform.sizeDelta = new Vector2(barSize, rectTransform.sizeDelta.y);

                float l = -87 + 174 * PlaneSelection.handlingMaximum[PlaneSelection.currentDisplayPlane] / 100f;
                maxLine.anchoredPosition = new Vector2(l, maxLine.anchoredPosition.y);
            }

            // The flag is cleared for every number below 20, including ones no branch above draws.
            shouldUpdate[number] = false;
        }

        if (number == 21)
        {
            // Unlike the bars above, this one redraws every frame, with health read as a
            // percentage.
            float barSize = ActualSize.x * GamePlay.@delegate.health / 100f;
            rectTransform.sizeDelta = new Vector2(barSize, rectTransform.sizeDelta.y);
        }

        if (number == 22)
        {
            float barSize = ActualSize.x * GamePlay.@delegate.fuel / 100f;
            rectTransform.sizeDelta = new Vector2(barSize, rectTransform.sizeDelta.y);
        }
    }
}
