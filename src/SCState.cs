/// <summary>
/// State of an SCStateMachine. Target is the machine's owner; the machine sets it before Enter.
/// </summary>
public class SCState<T> {
	public T Target;

	public virtual void Enter(T target){
		Target = target;
	}
	public virtual void Execute(T target){}
	public virtual void Exit(T target){}
}
