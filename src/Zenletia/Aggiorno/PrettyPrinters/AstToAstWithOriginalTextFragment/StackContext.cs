/*
 * Stack of LevelInfo collectors. AddLevel pushes an empty one, CurrentLevel peeks at it, and
 * RemoveLevel pops and returns it. Peeking or popping an empty stack throws
 * InvalidOperationException.
 */
using System.Collections.Generic;

namespace Zenletia.Aggiorno.PrettyPrinters.AstToAstWithOriginalTextFragment
{
  class StackContext
  {
    readonly Stack<LevelInfo> stack = new Stack<LevelInfo>();

    public LevelInfo CurrentLevel
    {
      get { return stack.Peek(); }
    }
    
    public void AddLevel()
    {
      stack.Push(new LevelInfo());
    }

    public LevelInfo RemoveLevel()
    {
      LevelInfo result = stack.Peek();
      stack.Pop();
      return result;
    }
  }
}
