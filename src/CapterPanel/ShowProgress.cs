/*
 * Shows a resource download's progress on a button that spins while the download runs and becomes
 * clickable once it fails or succeeds. DataUpdate checks network reachability and asks for
 * confirmation on a carrier connection. It then activates this object, whose OnEnable resets
 * polling, and starts the download through Data.self.updateGame. Update prints the percentage and
 * polls the state until a result arrives; a click then offers a retry or closes the panel. The
 * chapter panel's isProgressShow flag is set here when a download starts and cleared when a result
 * is dismissed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CapterPanel
{
    /* 沙盒下载 */
    public class ShowProgress : MonoBehaviour
    {
        public Button Progress;//进度条
        public Text ProgressText;//显示进度条值
        /// <summary>
        /// 是否是第一次监听下载
        /// </summary>
        private bool IsFirstShow;
        /// <summary>
        /// Holds the last state read by CheckState; OnDisable uses it to tell whether a result was
        /// reached.
        /// </summary>
        private IsDownload state;

        private void Awake()
        {
            Progress.GetComponent<Button>().onClick.AddListener(reDownload);
        }


        void Start()
        {

        }


        /// <summary>
        /// Each activation restarts polling from unDownload, so showing the panel again re-reads
        /// the current download state instead of keeping an old result.
        /// </summary>
        void OnEnable()
        {

            state = IsDownload.unDownload;
            IsFirstShow = true;
            /* 启动滚动 */
            Progress.GetComponentInChildren<DoRotate>().enabled = true;
        }

        void OnDisable()
        {
            // Once a result has been read, closing the panel stops the chapter screen from
            // reopening it.
            if (state != IsDownload.unDownload)
            {
                UiMgr.self.capterPanel.isProgressShow = false;
            }
        }

        void Update()
        {
          
            if (Data.self.updateGame.downloadWWW != null)
            {
                // progress runs from 0 to 1 and the int cast truncates, so 0.456 shows as 45%.
                ProgressText.text = ((int)(Data.self.updateGame.downloadWWW.progress * 100)).ToString() + "%";
               
            }
            // IsFirstShow stays true until CheckState sees fail or success, so polling stops once
            // a result is displayed.
            if (IsFirstShow)
            {
                CheckState();

            }
            
        }

        /// <summary>
        /// 检测网络状态
        /// </summary>
        public void DataUpdate()
        {
            // The object is hidden first and reactivated only on a branch that starts a download.
            // That reactivation reruns OnEnable.
            gameObject.SetActive(false);
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                UiMgr.self.tipPanel.SetTip("当前没有连接网络，请连接网络后重试！");
                gameObject.SetActive(false);
                
            }
            else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                UiMgr.self.secondSurePanel.gameObject.SetActive(true);
                SecondSure.self.setDownloadByCarrierDataNetwork("当前正在使用数据流量，是否继续下载？",
                    () =>
                    {
                        
                        UiMgr.self.capterPanel.isProgressShow = true;
                        // The button is disabled during the download, so a click cannot open the
                        // retry dialog before a result exists.
                        Progress.enabled = false;
                        gameObject.SetActive(true);
                        Data.self.updateGame.SetDataUpdate();
                    },
                    () =>
                    {
                        gameObject.SetActive(false);
                    }
                );
              
                
            }
            else{

                UiMgr.self.capterPanel.isProgressShow = true;
                gameObject.SetActive(true);
                Progress.enabled = false;
                Data.self.updateGame.SetDataUpdate();
            }
            
        }
        
        /// <summary>
        /// 重新下载
        /// </summary>
        public void reDownload()
        {
            // Only a fail result offers a retry. In every case isProgressShow is cleared below, so
            // reopening the chapter screen no longer brings this panel back.
            if (Data.self.updateGame.isDownload == IsDownload.fail)
            {
				UiMgr.self.tipMessage.showDownLoadTips("游戏下载失败，是否重新下载?",
					() =>
					{
						gameObject.SetActive(false);
						DataUpdate();
					},
					() =>
					{
						gameObject.SetActive(false);
					},
					() =>		//游戏暂不下载
					{
						gameObject.SetActive(false);
					}
				);
            }
            else if (Data.self.updateGame.isDownload == IsDownload.success)
            {
                gameObject.SetActive(false);
            }
            UiMgr.self.capterPanel.isProgressShow = false;
        }

        /// <summary>
        /// 检测下载状态
        /// </summary>
        public void CheckState()
        {
            state = Data.self.updateGame.isDownload;

            if (state != IsDownload.unDownload)
            {
                // The spinner stops as soon as the state leaves unDownload, even for states the
                // switch does not handle.
                Progress.GetComponentInChildren<DoRotate>().enabled = false;
            }

            switch (state)
            {
                case IsDownload.fail:
                    ProgressText.text = "下载\n失败";
                    Progress.enabled = true;
                    IsFirstShow = false;
                    break;

                case IsDownload.success:
                    ProgressText.text = "下载\n成功";
                    Progress.enabled = true;
                    IsFirstShow = false;
                    break;
            }
          

        }
    }
}
