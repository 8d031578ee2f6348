/*
 * Fills a fixed-size ring buffer of vertex and UV arrays on a background thread, producing
 * segments from a vertex mapping ahead of the consumer. The worker writes at the head until the
 * buffer is full, then waits on an auto-reset event. The consumer reads the tail with GetData, and
 * IncrementPointer frees that slot and wakes the worker. Both pointers and the count are updated
 * under one lock.
 */
using System;
using System.Threading;
using UnityEngine;

class SegmentGenerator
{
    readonly object _lock = new object(); 
    bool _enabled = true;
    public bool ReachedEnd { get; private set; }

    Vector3[][] _vectors;
    Vector2[][] _uvs;
    int[] _indices;

    Thread _thread;
    int _bufferSize;
    int _currentIndex;
    int _inBuffer;
    AutoResetEvent _blocker;
    VertexMapping _map;

    int _head, _tail;
    public int InBuffer { get { return _inBuffer; } }
    /// <summary>
    /// Preallocates bufferSize slots, each sized to the mapping's vertex count, so the worker
    /// reuses the same arrays instead of allocating per segment.
    /// </summary>
    public SegmentGenerator(int bufferSize, int startIndex, VertexMapping map)
    { 
        _bufferSize = bufferSize;
        _currentIndex = startIndex;
        _map = map;
        _blocker = new AutoResetEvent(false);

        _vectors = new Vector3[bufferSize][];
        for (int i = 0; i < _vectors.Length; i++)
            _vectors[i] = new Vector3[map.VertexCount];

        _uvs = new Vector2[bufferSize][];
        for (int i = 0; i < _uvs.Length; i++)
            _uvs[i] = new Vector2[map.VertexCount];

        _indices = new int[bufferSize];
    }
    public void CreateThread()
    {
        _thread = new Thread(ThreadWorker);
        _thread.Start();
    }
    void ThreadWorker()
    {
        try
        {
            do
            {
                while (_inBuffer < _bufferSize)
                {
                    var result = _map.Generate(ref _currentIndex, _vectors[_head], _uvs[_head]);
                    // This is the index as Generate left it through the ref parameter, and it is
                    // returned with the slot.
                    _indices[_head] = _currentIndex;

                    // A failed generation is never counted in the buffer. The return still runs
                    // the finally block, which calls Release without joining.
                    if (!result)
                    {
                        ReachedEnd = true;
                        _enabled = false;
                        return;
                    }
                    lock (_lock)
                    {
                        _inBuffer++;
                        if (++_head == _bufferSize)
                            _head = 0;
                    }
                }
                // Sleeps until IncrementPointer or Release sets the event; the loop then re-checks
                // _enabled.
                _blocker.WaitOne();
            }
            while (_enabled);
            _enabled = false;
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
        finally
        {
            Release(false);
        }
    }

    public void Release(bool join = true)
    {
        // Only the first call while enabled performs the shutdown; any later call returns at once.
        if (!_enabled)
            return;
        _enabled = false;
        _blocker.Set();

        if (_thread != null)
        {
            // Waits up to one second for the worker and interrupts it on timeout. The worker
            // passes false, so it never joins itself.
            if (join && !_thread.Join(1000))
            {
                _thread.Interrupt();
                XCode.NSLog("Thread join timeout, aborting instead.");
            }
            _thread = null;
        }
        if (_blocker != null)
        {
            _blocker.Close();
            _blocker = null;
        }
    }
    /// <summary>
    /// Reads the tail slot without locking. It is meaningful only while InBuffer is above zero, and
    /// the slot stays reserved until IncrementPointer.
    /// </summary>
    public int GetData(Mesh mesh)
    {
        mesh.uv = _uvs[_tail];
        mesh.vertices = _vectors[_tail];
        return _indices[_tail];
    }
    public void IncrementPointer()
    {
        lock (_lock)
        {
            _inBuffer--;
            if (++_tail == _bufferSize)
                _tail = 0;
        }
        // Wakes the worker, since a slot has just been freed.
        _blocker.Set();
    }
}
