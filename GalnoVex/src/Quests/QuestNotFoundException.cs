/*
 * Exception type with only a parameterless constructor, adding no message or data.
 */
using System;

namespace GalnoVex.Quests
{
  public class QuestNotFoundException : Exception
  {
    public QuestNotFoundException ()
    {
    }
  }
}
