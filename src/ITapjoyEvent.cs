/// <summary>
/// Interface for Tapjoy Event listener.
/// </summary>
public interface ITapjoyEvent
{
	/// <summary>
	/// Receives the event that was sent and whether content is available for it.
	/// </summary>
	void SendEventSucceeded(TapjoyEvent tapjoyEvent, bool contentIsAvailable);
	/// <summary>
	/// Receives the same event and the failure reason as a string.
	/// </summary>
	void SendEventFailed(TapjoyEvent tapjoyEvent, string error);
	void ContentIsReady(TapjoyEvent tapjoyEvent, int status);
	void ContentDidAppear(TapjoyEvent tapjoyEvent);
	void ContentDidDisappear(TapjoyEvent tapjoyEvent);
	void DidRequestAction(TapjoyEvent tapjoyEvent, TapjoyEventRequest tapjoyEventRequest);
}
