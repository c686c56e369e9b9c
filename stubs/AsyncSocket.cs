// Stand-in for Deusty's AsyncSocket, which no registry serves: a small replacement over
// System.Net.Sockets with the members that mBackup uses to listen, accept, read up to a
// terminator, write and close. Its events are raised on pool threads.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Deusty.Net
{
    public class AsyncSocket
    {
        public delegate void SocketDidAccept(AsyncSocket sender, AsyncSocket newSocket);
        public delegate void SocketDidRead(AsyncSocket sender, byte[] data);

        public event SocketDidAccept DidAccept;
        public event SocketDidRead DidRead;

        private TcpListener _listener;
        private Socket _socket;
        // Bytes received past the last terminator, kept for the next read.
        private readonly List<byte> _buffer = new List<byte>();

        public AsyncSocket()
        {
        }

        private AsyncSocket(Socket socket)
        {
            _socket = socket;
        }

        public int LocalPort
        {
            get { return ((IPEndPoint)((_listener != null) ? _listener.LocalEndpoint : _socket.LocalEndPoint)).Port; }
        }

        // Listens on every address of this machine; port 0 lets the system pick one.
        public void Accept(int port)
        {
            _listener = new TcpListener(IPAddress.Any, port);
            _listener.Start();
            _listener.BeginAcceptSocket(acceptCallback, null);
        }

        private void acceptCallback(IAsyncResult result)
        {
            Socket socket;
            try
            {
                socket = _listener.EndAcceptSocket(result);
                _listener.BeginAcceptSocket(acceptCallback, null);
            }
            catch (ObjectDisposedException)
            {
                return; // closed
            }
            if (DidAccept != null)
                DidAccept(this, new AsyncSocket(socket));
        }

        // Reads up to and including the terminator, then raises DidRead with those bytes. A
        // connection that ends before the terminator is closed.
        public void Read(byte[] terminator)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                byte[] received = new byte[4096];
                int searched = 0;
                int end;
                while ((end = indexOf(terminator, searched)) < 0)
                {
                    searched = Math.Max(0, _buffer.Count - terminator.Length + 1);
                    int count;
                    try
                    {
                        count = _socket.Receive(received);
                    }
                    catch (SocketException)
                    {
                        count = 0;
                    }
                    if (count == 0)
                    {
                        Close();
                        return;
                    }
                    _buffer.AddRange(new ArraySegment<byte>(received, 0, count));
                }
                byte[] data = _buffer.GetRange(0, end).ToArray();
                _buffer.RemoveRange(0, end);
                if (DidRead != null)
                    DidRead(this, data);
            });
        }

        // The end of the first terminator in the buffer from the given place, or -1.
        private int indexOf(byte[] terminator, int from)
        {
            for (int start = from; start + terminator.Length <= _buffer.Count; start++)
            {
                int index = 0;
                while (index < terminator.Length && _buffer[start + index] == terminator[index])
                    index++;
                if (index == terminator.Length)
                    return start + index;
            }
            return -1;
        }

        public void Write(byte[] data)
        {
            _socket.Send(data);
        }

        public void Close()
        {
            if (_listener != null)
                _listener.Stop();
            if (_socket != null)
            {
                try
                {
                    _socket.Shutdown(SocketShutdown.Both);
                }
                catch (SocketException)
                {
                }
                _socket.Close();
            }
        }
    }
}
