/*
 * Holds the numeric codes the builder uses for statuses, order types and host modes, as int
 * constants in structs and as enums, some nested in classes. The same number often means something
 * different in each group. For example, 15 is ClosedNotSynced for orders, Closed for order lines,
 * Printed for container details, and CANCELED in ORDERSTATUS. A value must therefore be read
 * against its own group.
 */
namespace DorraTix
{
	/// <summary>
	/// Constants.cs, this class gives all enums for the RFID pallet builder.
	/// </summary>
	public struct OrdStatus
	{
		public const int Created = 5;
		public const int InProcess = 10;
		public const int ClosedNotSynced = 15;
		public const int Closed = 20;
	}

	public struct OrderLineStatus
	{
		public const int Created = 5;
		public const int InProcess = 10;
		public const int Closed = 15;
	}

	public struct ContainerDetailStatus
	{
		public const int Created = 5;
		public const int Commissioned = 10;
		public const int Printed = 15;
		public const int Verified = 20;
		public const int Closed = 25;
	}

	public struct OrderType
	{
		public const int RFID = 10;
		public const int NonRFID = 20;
		public const int RFIDAndNonRFID = 30;
		/// <summary>
		/// This is kept beside the order-type codes but is a length, not a type code, and it has
		/// the same value as RFID.
		/// </summary>
		public const int OrderNumberLength = 10;
	}

	public struct HostType
	{
		public const int FullyHostDriven = 10;
		public const int PartialHostDriven = 20;
		public const int StandAlone = 30;
	}

	public class clsBase
	{
		public enum OrderStatus
		{
			InProgress = 10,
			// Commission refuses it beside InProgress; the next order status after it.
			Commissioned = 15
		}

		public enum OrderLineStatus
		{
			Commissioned = 10
		}
	}

	public class OrderTO
	{
		public enum OrderStatus
		{
			OPEN = 5,
			COMMITED = 15,
			CLOSED = 20
		}

		public enum LineStatus
		{
			PARTIAL = 10,
			PICKED = 15
		}

		public enum PickStatus
		{
			OPEN = 5
		}
	}

	public class Container
	{
		public enum ContainerStatus
		{
			NEW = 5
		}
	}

	public enum OrderStatus
	{
		UnDirected = 5,
		Suspended = 15,
		Closed = 20
	}

	public enum ORDERSTATUS
	{
		CANCELED = 15,
		SHIPPED = 20
	}

	public enum CONTAINERTYPE
	{
		PALLET = 5
	}

	/// <summary>
	/// Declares first, previous, next and last page moves plus GetDataSet, so a caller can move
	/// through pages and read the current rows without knowing their source.
	/// </summary>
	public interface IPagingAction
	{
		void GetFirstPage();
		void GetPrevPage();
		void GetNextPage();
		void GetlastPage();
		System.Data.DataSet GetDataSet();
	}	
}
