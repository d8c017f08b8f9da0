/*
 * Contract that pairs a getter for the hint owner's ID with a setter for the hint ID.
 */
namespace Galbenia.Web.Script.Content {
	public interface IFloatHintControl {
		string GetHintOwnerID();
		void SetHintID(string value);
	}
}
