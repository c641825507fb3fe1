/*
 * Service contract for getting the game's app store page URL.
 */
namespace Pi {
	public interface IAppStoreTool {
		string GetAppUrl();
	}
}
