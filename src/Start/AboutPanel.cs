/*
 * closePanel hides the about screen by deactivating its own object.
 */
namespace Start
{
	/// <summary>
	/// 关于界面
	/// </summary>
	public class AboutPanel : SingletonPattern<AboutPanel>
	{
		public void closePanel()
		{
			gameObject.SetActive(false);
		}
	}
}
