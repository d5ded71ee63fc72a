using BrataRen.Framework.Logger;

public class State {
	protected LogWriter logger;

	protected StateMachine machine;

	/// <summary>
	/// Each subclass gets a logger named for its own runtime type.
	/// </summary>
	protected State() {
		logger = GGLogger.GetLogWriter(GetType());
	}

	/**
	 * Register the given machine this state is in
	 */
	public void RegisterMachine(StateMachine stateMachine) {
		machine = stateMachine;
	}

	/**
	 * Called each time this state is entered
	 */
	public virtual void Execute() {
	}

	/**
	 * OPTIONAL. Execute immediately before switching to another state
	 */
	public virtual void Exit() {
	}
}
