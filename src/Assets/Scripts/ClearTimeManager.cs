/*
 * Counts play time each frame while timing is on, adds it to the TempData total at each
 * checkpoint, and at stage end returns the faster of that total and the stored best, rounded to
 * hundredths.
 */
using UnityEngine;

public class ClearTimeManager : MonoBehaviour
{
    public float clearTime;
    public float tempClearTime;
    private bool timing;

    private void Update()
    {
        //数时中
        if (timing == true)
        {
            clearTime += Time.deltaTime;
        }

    }


    /// <summary>
    /// 开始时间计，false暂停。
    /// </summary>
    public void Timing(bool b)
    {
        timing = b;
    }

    public void CheckPoint()
    {
        //读取并更新暂存记录的经过时间
        tempClearTime = TempData.GetTempClearTime();
        tempClearTime += clearTime;
        //暂存经过时间
        TempData.SetTempClearTime(tempClearTime);
        //清除当前计时
        clearTime = 0f;
    }

    /// <summary>
    /// 取得暂存通关时间和记录时间比较后的较快时间。
    /// </summary>
    public float BeatClearTime(int stageID)
    {
        //最终时间
        float time = TempData.GetTempClearTime() + clearTime;
        float stageBestTime = ReadAllText.StageResults().stageResults[stageID].ClearTime;

        // A slower run returns the old best; e.g. 73.456 against a best of 80 keeps 73.456,
        // rounded to 73.46.
        time = (time < stageBestTime) ? time : stageBestTime;

        //四捨五入后除100
        time = Mathf.Round(time * 100f) / 100f;

        return time;
    }

}
