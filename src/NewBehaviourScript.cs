/*
 * An empty MonoBehaviour whose constructor, Start, Update and Main bodies all do nothing.
 */
using System;

[Serializable]
public class NewBehaviourScript : UnityEngine.MonoBehaviour
{
	public NewBehaviourScript() : base()
	{
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
