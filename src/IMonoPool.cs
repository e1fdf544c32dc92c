/// <summary>
/// Pool side that takes a MonoPoolObject back through ReturnObject.
/// </summary>
public interface IMonoPool {
	void ReturnObject(MonoPoolObject pooledObj);
}
