// Stand-in for the Fungus dialogue plug-in: not Fungus, a small working replacement with named
// variables and blocks of commands that run by name or on a message.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Fungus
{
    public class Variable
    {
    }

    public class VariableBase<T> : Variable
    {
        public T Value;
    }

    public class IntegerVariable : VariableBase<int>
    {
    }

    public class BooleanVariable : VariableBase<bool>
    {
    }

    public class Flowchart : MonoBehaviour
    {
        public readonly Dictionary<string, Variable> variables = new Dictionary<string, Variable>();
        public readonly List<Block> blocks = new List<Block>();

        public Variable GetVariable(string key) => variables.TryGetValue(key, out var variable) ? variable : null;
        public void SetIntegerVariable(string key, int value) => Set<IntegerVariable, int>(key, value);
        public void SetBooleanVariable(string key, bool value) => Set<BooleanVariable, bool>(key, value);

        void Set<TVariable, T>(string key, T value) where TVariable : VariableBase<T>, new()
        {
            if (!(GetVariable(key) is TVariable variable))
            {
                variables[key] = variable = new TVariable();
            }
            variable.Value = value;
        }

        public void ExecuteBlock(string blockName) => blocks.Find(block => block.blockName == blockName)?.Execute();

        public void SendFungusMessage(string message)
        {
            foreach (var block in blocks.Where(block => block.message == message).ToArray())
            {
                block.Execute();
            }
        }

        public static void BroadcastFungusMessage(string message) => Live<Flowchart>().ForEach(flowchart => flowchart.SendFungusMessage(message));
    }

    // A block runs its commands in order; message names the Fungus message it waits for.
    public class Block
    {
        public string blockName, message;
        public List<Command> commandList = new List<Command>();
        public int executionCount;

        public void Execute()
        {
            executionCount++;
            Run(0);
        }

        internal void Run(int index)
        {
            if (index < commandList.Count)
            {
                commandList[index].parentBlock = this;
                commandList[index].commandIndex = index;
                commandList[index].OnEnter();
            }
        }
    }

    public class Command : MonoBehaviour
    {
        internal Block parentBlock;
        internal int commandIndex;

        public virtual void OnEnter() => Continue();
        public virtual string GetSummary() => "";
        public void Continue() => parentBlock.Run(commandIndex + 1);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CommandInfoAttribute : Attribute
    {
        public CommandInfoAttribute(string category, string commandName, string helpText)
        {
        }
    }
}
