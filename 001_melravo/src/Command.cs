/*
 * Holds a command name with its argument list, plus a typed collection for grouping commands.
 */
using System.Collections.Generic;
using System.Collections;
using melravo;

public class Command
{
	protected string szCmd;
	protected VarCollection pArgs;

	public Command(string name)
	{
		szCmd = name;
		pArgs = new VarCollection();
	}

	/// <summary>
	/// Leaves the name and the argument collection null, so PARAMS returns null until a derived
	/// class sets them.
	/// </summary>
	protected Command()
	{
	}

	public Command(string name, params Var[] args)
		: this(name)
	{
		// A null params array adds nothing and leaves an empty argument list.
		if (args != null)
		{
			for (int i = 0; i < args.Length; ++i)
				pArgs.Add(args[i]);
		}
	}

	public VarCollection PARAMS
	{
		get { return pArgs; }
	}

	public class CommandCollection : CollectionBase
	{
		public void Add(Command c)
		{
			List.Add(c);
		}

		public Command this[int i]
		{
			get { return (Command)List[i]; }
		}

		public int Count
		{
			get { return List.Count; }
		}
	}
}
