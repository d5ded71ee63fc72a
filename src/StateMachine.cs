using BrataRen.Framework.Logger;

public class StateMachine {
	private LogWriter logger;

	private State currentState;

	public StateMachine()
	{
		logger = GGLogger.GetLogWriter(GetType());
	}

	/**
     * Transition to a new state
     */
	public void ChangeState(State state) {
		logger.Info("Changing state: " + state.GetType());

		// exit the current state
		if (currentState != null) {
			currentState.Exit();
		}

		// change state to the new state
		currentState = state;
		currentState.RegisterMachine(this);

		// run the new state
		currentState.Execute();
	}

	/**
	 * Post-flow operations, should be called after the flow has been completed
	 * Currently used to delete last known state, where non is wanted
	 */
	public void Complete() {
		// Throws if no state is current, for example when Complete is called twice.
		currentState.Exit();
		currentState = null;
	}
}
