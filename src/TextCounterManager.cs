using System.Collections.Generic;
using NLib;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Handlers are keyed by the listener's concrete type name. run&lt;T&gt; updates all live listeners
/// of that type together.
/// </summary>
public class TextCounterManager : MonoSingleton<TextCounterManager>, System.IDisposable
{
    private Dictionary<string, TextCounterHandler> m_handlers = new Dictionary<string, TextCounterHandler>();

    public void addListener(TextCounterListener listener)
    {
        string typeName = listener.GetType().Name;
        TextCounterHandler handler;
        if(m_handlers.TryGetValue(typeName, out handler))
        {
            handler.addListener(listener);
        }
        else
        {
            handler = new TextCounterHandler(this);
            handler.addListener(listener);
            m_handlers.Add(typeName, handler);
        }
    }
    public void removeListener(TextCounterListener listener)
    {
        string typeName = listener.GetType().Name;
        TextCounterHandler handler;
        if (m_handlers.TryGetValue(typeName, out handler))
        {
            handler.removeListener(listener);
        }
    }

    /// <summary>
    /// Does nothing if no listener of type T has registered yet.
    /// </summary>
    public void run<T>(long start, long end) where T : TextCounterListener
    {
        string typeName = typeof(T).Name;
        TextCounterHandler handler;
        if(m_handlers.TryGetValue(typeName, out handler))
        {
            handler.run(start, end);
        }
    }
    
    public void stop<T>() where T : TextCounterListener
    {
        string typeName = typeof(T).Name;
        TextCounterHandler handler;
        if (m_handlers.TryGetValue(typeName, out handler))
        {
            handler.stop();
        }
    }

    /// <summary>
    /// Clears each handler but keeps the entries, so later addListener calls reuse them.
    /// </summary>
    public void Dispose()
    {
        var enumer = m_handlers.GetEnumerator();
        while(enumer.MoveNext())
        {
            var handler = enumer.Current.Value;
            handler.Dispose();
        }
    }
}
