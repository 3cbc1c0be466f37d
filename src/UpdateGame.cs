/*
 * Downloads a versioned update bundle and reports the result through isDownload, which OnEnable
 * resets to unDownload. Callers check GetIsNeedDataUpdate, then call SetDataUpdate, which
 * activates this object and runs StartUpdate; a non-null downloadWWW marks a download in progress.
 */
using UnityEngine;
using System.Collections;

public class UpdateGame : MonoBehaviour
{
    public WWW downloadWWW;
    [System.NonSerialized]
    public IsDownload isDownload;//是否下载成功 0为成功 1为失败
    void OnEnable()
    {
        isDownload = IsDownload.unDownload;
    }
    void Update()
    {
        // Catches an error while the request is pending; deactivating the object also stops the
        // StartUpdate coroutine, so this path records the failure.
        if (downloadWWW != null && downloadWWW.error != null)
        {
            downloadWWW.Dispose();
            downloadWWW = null;
            gameObject.SetActive(false);
            isDownload = IsDownload.fail;
        }
    }
    public bool GetIsNeedDataUpdate(int chapterI)
    {
        // An update is needed only on WWW builds, from the threshold chapter onward, while the
        // saved version is older.
        return Data.self.build.isWWW &&
           chapterI >= Data.self.minNeedUpdateChapterI &&
            Data.self.saveUpdateVersion < Data.self.willUpdateVersion;
    }
    public void SetDataUpdate()
    {
        if (downloadWWW == null)
        {
            gameObject.SetActive(true);
            StartCoroutine(StartUpdate());
        }
        else
            UiMgr.self.tipPanel.SetTip("更新包正在下载中......");
    }
    IEnumerator StartUpdate()
    {
        downloadWWW = WWW.LoadFromCacheOrDownload
        (Data.self.UpdateAddress, Data.self.willUpdateVersion);
        yield return downloadWWW;
        if (downloadWWW.error == null)
        {
            Data.self.saveUpdateVersion = Data.self.willUpdateVersion;
            isDownload = IsDownload.success;
            Data.self.SetSaveData();
        }
        else
        {
            isDownload = IsDownload.fail;
        }
        downloadWWW.Dispose();
        downloadWWW = null;
        gameObject.SetActive(false);
    }
}
