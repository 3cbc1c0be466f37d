/*
 * closePanel hides the help screen by deactivating its own object.
 */
namespace Start
{
	/// <summary>
	/// 帮助界面
	/// </summary>
	public class HelpPanel : SingletonPattern<HelpPanel>
	{
		public void closePanel()
		{
			gameObject.SetActive(false);
		}
	}
}
