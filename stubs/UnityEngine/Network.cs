// Stand-in for the Unity engine (not Unity itself): its networking, for one process.
// The game's server is not rebuilt: this peer is the server, or a client of this machine.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Runs every RPC inside this process. NetworkView.RPC calls the RPC-marked method on its own
	/// object's scripts only for the modes that include this peer. Connect and InitializeServer
	/// queue their callbacks through Engine.Later, so the callbacks arrive on the next frame.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class RPC : Attribute { }

	public enum RPCMode { Server, Others, OthersBuffered, All, AllBuffered }

	public struct NetworkPlayer {
		internal int index;
		public string ipAddress { get { return "127.0.0.1"; } }
		public static bool operator ==(NetworkPlayer a, NetworkPlayer b){ return a.index == b.index; }
		public static bool operator !=(NetworkPlayer a, NetworkPlayer b){ return a.index != b.index; }
		public override bool Equals(object o){ return o is NetworkPlayer && this == (NetworkPlayer)o; }
		public override int GetHashCode(){ return index; }
		public override string ToString(){ return index.ToString(); }
	}

	public struct NetworkViewID {
		internal int id;
		public override string ToString(){ return "ViewID " + id; }
	}

	public class NetworkView : Behaviour {
		static int nextId;
		NetworkViewID id = new NetworkViewID { id = ++nextId };
		public bool isMine { get { return true; } }
		public NetworkViewID viewID { get { return id; } }

		public void RPC(string name, RPCMode mode, params object[] args){
			if(mode == RPCMode.All || mode == RPCMode.AllBuffered || (mode == RPCMode.Server && Network.isServer)) Call(name, args);
		}
		public void RPC(string name, NetworkPlayer target, params object[] args){
			if(target == Network.player) Call(name, args);
		}

		void Call(string name, object[] args){
			bool found = false;
			foreach(Component c in gameObject.components.ToArray()){
				if(!(c is MonoBehaviour)) continue;
				MethodInfo m = Engine.FindMethod(c.GetType(), name, args.Length);
				if(m == null || m.GetCustomAttribute<RPC>() == null) continue;
				found = true;
				Engine.Invoke((MonoBehaviour)c, m, args);
			}
			if(!found) Engine.Print("RPC call failed because the function '" + name + "' does not exist in any script attached to '" + gameObject.name + "'");
		}
	}

	public static class Network {
		public static bool isServer { get; internal set; }
		public static bool isClient { get; internal set; }
		public static int minimumAllocatableViewIDs;
		public static NetworkPlayer player { get { return new NetworkPlayer(); } }
		public static NetworkPlayer[] connections { get { return new NetworkPlayer[0]; } }
		public static int port { get; internal set; }

		public static bool HavePublicAddress(){ return false; }

		public static void InitializeServer(int connections, int listenPort, bool useNat){
			isServer = true; isClient = false; port = listenPort;
			Engine.Later(() => Engine.SendToAll("OnServerInitialized"));
		}

		public static void Connect(string ip, int remotePort){
			if(ip == "127.0.0.1" || ip == "localhost"){
				isClient = true; isServer = false; port = remotePort;
				Engine.Later(() => Engine.SendToAll("OnConnectedToServer"));
			}
			else{
				Engine.Later(() => Engine.SendToAll("OnFailedToConnect"));
			}
		}

		public static void Disconnect(){
			bool was = isServer || isClient;
			isServer = false; isClient = false;
			if(was) Engine.SendToAll("OnDisconnectedFromServer");
		}

		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group){ return Object.Instantiate(prefab, position, rotation); }
		public static void Destroy(GameObject go){ Object.Destroy(go); }
		/// <summary>
		/// These four have empty bodies here, whereas Unity removes buffered RPCs, destroys a
		/// player's network objects or closes the connection.
		/// </summary>
		public static void RemoveRPCs(NetworkPlayer p){ }
		public static void RemoveRPCs(NetworkViewID id){ }
		public static void DestroyPlayerObjects(NetworkPlayer p){ }
		public static void CloseConnection(NetworkPlayer p, bool sendDisconnectionNotification){ }
	}
}
