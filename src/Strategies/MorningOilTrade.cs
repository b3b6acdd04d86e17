/*
 * Trades an inside-bar breakout in unmanaged order mode on the primary series. OnBarUpdate marks a
 * bar that sits inside the previous bar during the trading window and stores both bars' highs and
 * lows. When the strategy is flat in session window 1 or 2, it submits a buy stop above and a
 * sell-short stop below the inside bar as one OCO pair, with a cap on pairs per session.
 * OnOrderUpdate keeps the entry order references current, and OnExecutionUpdate places an OCO
 * profit target and stop once an entry fills, sized from the stored levels. A fill of any target
 * or stop clears the stored levels and references so the next setup can start.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.Tracing;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript;
using NinjaTrader.Core.FloatingPoint;
using NinjaTrader.NinjaScript.DrawingTools;
#endregion

//This namespace holds Strategies in this folder and is required. Do not change it. 
namespace NinjaTrader.NinjaScript.Strategies
{
	public class NorsaLix : Strategy
	{
		/// <summary>
		/// Set from the point a tick falls in the last ExitOnSessionCloseSeconds before the session
		/// end, and cleared again on the first bar of the next session by ExitOnCloseWait.
		/// </summary>
		private bool			exitOnCloseWait					= false;
		/// <summary>
		/// Latest order object for the long entry; null until submitted and again after a bracket
		/// fill or a double cancel. OnBarUpdate will not mark a new inside bar while this order is
		/// Working, and OnExecutionUpdate matches fills against it.
		/// </summary>
		private Order			longStopEntry 					= null;
		private Order			shortStopEntry 					= null;
		/// <summary>
		/// Shared id for whichever pair was last submitted; the entry pair and the bracket pair
		/// each get a fresh value built from the local clock, so a fill in one pair cancels only
		/// its partner.
		/// </summary>
		private string			ocoString;
		private SessionIterator	sessionIterator;
		
		//private User Variables
		private bool			IBar							= false;
		/// <summary>
		/// Bar index of the last entry submission, or of the first processed bar; an entry needs a
		/// later bar, and a new inside bar needs one at least three bars later.
		/// </summary>
		private int				BarCount						= 0;
		/// <summary>
		/// 0 until the bracket for the current long entry is placed, then 1, so several
		/// partial-fill executions of one entry produce only one bracket.
		/// </summary>
		private int				LongStopTargetCount				= 0;
		private int				ShortStopTargetCount			= 0;
		private int				Session1Count					= 0;
		private int				Session2Count					= 0;
		/// <summary>
		/// Inside-bar levels; zero when no setup is stored, after session 2 ends or after a bracket
		/// fill.
		/// </summary>
		private double			IBarHigh						= 0;
		private double			IBarLow							= 0;
		/// <summary>
		/// High and low of the bar the inside bar sits within; the normal bracket places its stop
		/// at these.
		/// </summary>
		private double			SrcBarHigh						= 0;
		private double			SrcBarLow						= 0;
		/// <summary>
		/// Long and short risk from the entry level to the source bar's far side, in ticks,
		/// recomputed every bar and compared with LargeStop when an entry fills.
		/// </summary>
		private double			MaxStopSizeLong					= 0;
		private double			MaxStopSizeShort				= 0;
		private double			InsideBarRange					= 0;
		private double			TargetPointsLong				= 0;
		private double			TargetPointsShort				= 0;
		
		/// <summary>
		/// Sets defaults for the properties and inputs, builds the session iterator once bars are
		/// loaded, and positions it when going realtime.
		/// </summary>
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description							= @"TraderSam's Morning Oil Trade Strategy, Use on a 5 Min Candle Chart v1.3.5";
				Name								= "Sam Morning Oil Trade v1.3.5";
				Calculate							= Calculate.OnBarClose;
				EntriesPerDirection					= 1;
				EntryHandling						= EntryHandling.AllEntries;
				IsExitOnSessionCloseStrategy		= true;
				ExitOnSessionCloseSeconds			= 30;
				// Unmanaged mode: every entry, target and stop below is submitted with
				// SubmitOrderUnmanaged and paired through OCO ids.
				IsUnmanaged							= true;
				IsFillLimitOnTouch					= false;
				MaximumBarsLookBack					= MaximumBarsLookBack.TwoHundredFiftySix;
				OrderFillResolution					= OrderFillResolution.High;
				Slippage							= 0;
				StartBehavior						= StartBehavior.WaitUntilFlat;
				TimeInForce							= TimeInForce.Gtc;
				TraceOrders							= false;
				RealtimeErrorHandling				= RealtimeErrorHandling.IgnoreAllErrors;
				StopTargetHandling					= StopTargetHandling.PerEntryExecution;
				BarsRequiredToTrade					= 20;
				// Disable this property for performance gains in Strategy Analyzer optimizations
				// See the Help Guide for additional information
				IsInstantiatedOnEachOptimizationIteration = true;
				//Users Input Variable Section
				Contracts 							= 1;
				TradesPerSession					= 1;
				// Both in ticks: a long or short risk of LargeStop ticks or more switches the
				// bracket to a fixed MaxStop-tick target and stop.
				LargeStop							= 40;
				MaxStop								= 35;
				IBar					= false;	
				BarCount				= 0;
				LongStopTargetCount		= 0;	
				ShortStopTargetCount	= 0;
				IBarHigh				= 0;
				IBarLow					= 0;
				SrcBarHigh				= 0;
				SrcBarLow				= 0;
				TickOffset			    = 1;
				MaxStopSizeLong			= 0;
				MaxStopSizeShort		= 0;
				//Inputs
				SesStartTime1						= DateTime.Parse("09:05", System.Globalization.CultureInfo.InvariantCulture);
				// Only the TimeOfDay part of these values is ever compared, so the parsed date
				// does not matter; invariant culture keeps parsing independent of the machine's
				// locale.
				SesEndTime1							= DateTime.Parse("10:05", System.Globalization.CultureInfo.InvariantCulture);
				SesStartTime2						= DateTime.Parse("10:05", System.Globalization.CultureInfo.InvariantCulture);
				SesEndTime2							= DateTime.Parse("11:00", System.Globalization.CultureInfo.InvariantCulture);
				OrStartTime							= DateTime.Parse("09:10", System.Globalization.CultureInfo.InvariantCulture);
				OrEndTime							= DateTime.Parse("11:00", System.Globalization.CultureInfo.InvariantCulture);
			}
			else if (State == State.DataLoaded)
			{				
				// Needs Bars, which exist from DataLoaded on.
				sessionIterator = new SessionIterator(Bars);
				exitOnCloseWait = false;
			}
			else if (State == State.Realtime)
			{
				// Aligns the iterator with the session of the latest bar when switching to
				// realtime, so ActualSessionEnd refers to the current session.
				sessionIterator.GetNextSession(Time[0], true);
			}
		}


		/// <summary>
		/// Runs once per closed primary bar: detects an inside bar, paints bars and the background,
		/// resets per-session state, cancels pending entries at SesEndTime2, refreshes target and
		/// risk values, then submits an entry pair when flat.
		/// </summary>
		protected override void OnBarUpdate()
		{
			
			// Have enough bars passed to process rules?
			if (BarsInProgress != 0) 
				return;
			// Skips the first 50 bars, which also guarantees that High[1] and Low[1] exist.
			if (CurrentBars[0] < 50)
				return;
			
			//Ensure the trades BarCount is always set from Current Bar - Starts Here
			if(BarCount == 0)
				BarCount = CurrentBars[0];
						
			// Used only to choose between a stop order and a market order for each side: the long
			// side uses a stop while the bar high is above the ask, and the short side while the
			// bar low is below the bid.
			double BidPrice	= GetCurrentBid();
			double AskPrice = GetCurrentAsk();
			
			
			if(Times[0][0].TimeOfDay >= OrStartTime.TimeOfDay)
				if(Times[0][0].TimeOfDay <= OrEndTime.TimeOfDay)
				{
					//Draw Initial Bar
					if(High[0] <= High[1] && Low[0] >= Low[1] && CurrentBars[0] > BarCount + 2 && (longStopEntry == null || longStopEntry.OrderState != OrderState.Working))
					{
						// Inside bar: high no higher and low no lower than the previous bar's, at
						// least three bars after BarCount, with no working long entry. Example: a
						// prior bar of 75.40/74.90 and a current bar of 75.20/75.00 qualify; a
						// current high of 75.41 does not. A bar that does not qualify clears IBar
						// but keeps the stored levels.
						IBar				= true;
						IBarHigh			= High[0];
						IBarLow				= Low[0];
						SrcBarHigh			= High[1];
						SrcBarLow			= Low[1];
					}
					else IBar					= false;
							
					// Only inside bars are painted; one whose Close equals its Open keeps its
					// normal colour.
					if(IBar && Close[0] > Open[0])
					{
						BarBrush				= upColor;
					}
									
					if(IBar && Open[0] > Close[0])
					{
						BarBrush				= dnColor;
					}
				}
			
			//Draw Session 1
			if(Times[0][0].TimeOfDay >= SesStartTime1.TimeOfDay)
				if(Times[0][0].TimeOfDay <= SesEndTime1.TimeOfDay)
						BackBrush = s1Color;
			
			//Draw Session 2
			if(Times[0][0].TimeOfDay >= SesStartTime2.TimeOfDay)
				if(Times[0][0].TimeOfDay <= SesEndTime2.TimeOfDay)			
						BackBrush = s2Color;	
			
			//Set Session 1 & 2 Counts
			if(Times[0][0].TimeOfDay > SesEndTime1.TimeOfDay)
				Session1Count			= 0;
			// Session1Count is cleared on every bar after SesEndTime1, and this block runs on
			// every bar after SesEndTime2, so both counts restart at zero for the next day and the
			// stored levels are dropped.
			if(Times[0][0].TimeOfDay > SesEndTime2.TimeOfDay)			
			{
				Session2Count			= 0;
				//Reset Variables
				IBarHigh				= 0;
				IBarLow					= 0;
				SrcBarHigh				= 0;
				SrcBarLow				= 0;
			}
			
			//Cancel Orders at 1100
			if(longStopEntry != null)
	                if (Times[0][0].TimeOfDay == SesEndTime2.TimeOfDay) 
	                    CancelOrder(longStopEntry);
			
				// Pending entries are cancelled only on the bar whose timestamp equals SesEndTime2
				// exactly; on a 5-minute chart with the 11:00 default, that is the 11:00 bar.
				if(shortStopEntry != null)
	                if (Times[0][0].TimeOfDay == SesEndTime2.TimeOfDay) 
	                    CancelOrder(shortStopEntry);
			
			//Calculate Points to Target
			InsideBarRange		= Instrument.MasterInstrument.RoundToTickSize((IBarHigh - IBarLow) * (1/TickSize));		
			// Price distance from the long entry level (inside high plus offset) to the source
			// bar's low. Example with 0.01 ticks and offset 1: IBarHigh 75.20 and SrcBarLow 74.90
			// give 75.21 - 74.90 = 0.31.
			TargetPointsLong	= IBarHigh + (TickOffset*TickSize) - SrcBarLow;
			// Price distance from the short entry level (inside low minus offset) to the source
			// bar's high. Example: SrcBarHigh 75.40 and IBarLow 75.00 give 75.40 - 74.99 = 0.41.
			TargetPointsShort	= SrcBarHigh - (IBarLow + -(TickOffset*TickSize));
			// The same long distance in ticks: 0.31 / 0.01 = 31, below the default LargeStop of
			// 40, so a long fill gets the normal bracket.
			MaxStopSizeLong		= Instrument.MasterInstrument.RoundToTickSize((IBarHigh + (TickOffset*TickSize) - SrcBarLow) * (1/TickSize));
			// Short distance in ticks: 0.41 / 0.01 = 41, which is not below 40, so a short fill
			// gets the MaxStop bracket.
			MaxStopSizeShort	= Instrument.MasterInstrument.RoundToTickSize((SrcBarHigh  - (IBarLow - (TickOffset*TickSize))) * (1/TickSize));
			
				
			//Check Position to Ensure Trades Are not already Fired
			if(Times[0][0].TimeOfDay >= OrStartTime.TimeOfDay)
				if(Times[0][0].TimeOfDay <= OrEndTime.TimeOfDay)
					if(CurrentBars[0] > BarCount)
					{   
			            	// When flat, each session block submits a buy stop one offset above
			            	// the bar high and a sell-short stop one offset below the bar low
			            	// under one OCO id. A side is entered at market instead when its bar
			            	// extreme is no longer beyond the ask or bid. Entry windows include
			            	// their start and exclude their end, so a 10:05 bar belongs to session
			            	// 2 only.
			            	if (Position.MarketPosition == MarketPosition.Flat)
			                {
							//Session 1
							//Check to ensure enough trades per session hasn't been exceeded.
			                if(Times[0][0].TimeOfDay >= SesStartTime1.TimeOfDay)
								if(Times[0][0].TimeOfDay < SesEndTime1.TimeOfDay)
								if(CurrentBars[0] > BarCount)
								if(Session1Count < TradesPerSession) 
								if(IBar)
								{
									// Create unique OCO id
			                        ocoString = "unmanagedentryoco" + DateTime.Now.ToString("hhmmssffff");
									//Long Entry
									if(High[0] > AskPrice)
										//Submit Stop Order if Current High hasn't Been Taken
										longStopEntry  = SubmitOrderUnmanaged(0, OrderAction.Buy, OrderType.StopMarket, Contracts, 0, (High[0] + (TickOffset*TickSize)), ocoString, "LongStopEntry");		
									else
										longStopEntry  = SubmitOrderUnmanaged(0, OrderAction.Buy, OrderType.Market, Contracts, 0, 0, ocoString, "LongStopEntry");
										
										//Clear OCO if Current Price has already Hit Buy Stop.
										if(Position.MarketPosition == MarketPosition.Flat)
											//Short Entry
											if(Low[0] < BidPrice)
												shortStopEntry = SubmitOrderUnmanaged(0, OrderAction.SellShort, OrderType.StopMarket, Contracts, 0, (Low[0] - (TickOffset*TickSize)), ocoString, "ShortStopEntry");
											else
												shortStopEntry = SubmitOrderUnmanaged(0, OrderAction.SellShort, OrderType.Market, Contracts, 0, 0, ocoString, "ShortStopEntry");	
									
									// Recording this bar stops the session 2 block below, which
									// needs a later bar, from submitting a second pair on the same
									// bar.
									BarCount = CurrentBars[0];
									// Counts submissions, not fills, against TradesPerSession.
									Session1Count			= Session1Count + 1;
								}
							}
							
							//Session 2
							//Check to ensure enough trades per session hasn't been exceeded.
							if (Position.MarketPosition == MarketPosition.Flat)
			                if(Times[0][0].TimeOfDay >= SesStartTime2.TimeOfDay)
								if(Times[0][0].TimeOfDay < SesEndTime2.TimeOfDay)
								if(CurrentBars[0] > BarCount)
								if(Session2Count < TradesPerSession) 
								if(IBar)
								{ 
									// Create unique OCO id
			                        ocoString = "unmanagedentryoco" + DateTime.Now.ToString("hhmmssffff");
									//Long Entry
									if(High[0] > AskPrice)
										//Submit Stop Order if Current High hasn't Been Taken
										longStopEntry  = SubmitOrderUnmanaged(0, OrderAction.Buy, OrderType.StopMarket, Contracts, 0, (High[0] + (TickOffset*TickSize)), ocoString, "LongStopEntry");	
									else
										longStopEntry  = SubmitOrderUnmanaged(0, OrderAction.Buy, OrderType.Market, Contracts, 0, 0, ocoString, "LongStopEntry");
										
										//Clear OCO if Current Price has already Hit Buy Stop.
										if(Position.MarketPosition == MarketPosition.Flat)
											//Short Entry
											if(Low[0] < BidPrice)
												shortStopEntry = SubmitOrderUnmanaged(0, OrderAction.SellShort, OrderType.StopMarket, Contracts, 0, (Low[0] - (TickOffset*TickSize)), ocoString, "ShortStopEntry");	
											else
												shortStopEntry = SubmitOrderUnmanaged(0, OrderAction.SellShort, OrderType.Market, Contracts, 0, 0, ocoString, "ShortStopEntry");										

									// Same bookkeeping as in session 1; the next inside bar must
									// then come at least three bars later.
									BarCount = CurrentBars[0];
									Session2Count = Session2Count + 1;
								}
					}	
		}
		
		/// <summary>
		/// Called from OnOrderUpdate; it matches on the signal names used at submission and stores
		/// the updated order object, so the reference checks in OnBarUpdate and OnExecutionUpdate
		/// compare with the latest one. Orders with other names are ignored.
		/// </summary>
		private void AssignOrderToVariable(ref Order order)
		{
			if (order.Name == "LongStopEntry" && longStopEntry != order)
				longStopEntry = order;
			
			if (order.Name == "ShortStopEntry" && shortStopEntry != order)
				shortStopEntry = order;
		}
		/// <summary>
		/// Returns true from the point a tick time falls in the last ExitOnSessionCloseSeconds of
		/// the current session until the first bar of the next session. Example: a session end of
		/// 16:00 with 30 seconds gives a window from 15:59:30 to 16:00:00 inclusive.
		/// </summary>
		private bool ExitOnCloseWait(DateTime tickTime)
		{
			// Query the next session from the last or current session
			if (Bars.IsFirstBarOfSession)
				sessionIterator.GetNextSession(Time[0], true);

			// Don't exit on the last bar of session close.
			if (tickTime >= sessionIterator.ActualSessionEnd.AddSeconds(-ExitOnSessionCloseSeconds) &&
				tickTime <= sessionIterator.ActualSessionEnd)
				exitOnCloseWait = true;

			// We can now turn off the wait since the CanHandle flag is now true
			if (exitOnCloseWait && Bars.IsFirstBarOfSession)
				exitOnCloseWait = false;

			// The flag persists between calls, so a time after the window still returns true until
			// a new session's first bar clears it.
			return exitOnCloseWait;
		}
		
		/// <summary>
		/// Places a profit target and a stop as one OCO pair on the first execution of an entry,
		/// choosing levels by the MaxStopSize values from the last bar update. It then clears all
		/// setup state once any bracket order fills. The bracket quantity is Contracts whatever the
		/// fill size.
		/// </summary>
		protected override void OnExecutionUpdate(Cbi.Execution execution, string executionId, double price, int quantity, MarketPosition marketPosition, string orderId, DateTime time)
		{
			//Submit Target & Stops on Buy Stop Fill
			if (longStopEntry != null && execution.Order == longStopEntry)
			    if(LongStopTargetCount == 0)			
					if(MaxStopSizeLong < LargeStop)
					{
						// Normal long bracket: the target is the entry level plus the same
						// distance as the risk, and the stop sits at the source bar's low.
						// Example: 75.21 + 0.31 = 75.52 target, 74.90 stop.
						ocoString = "unmanageexitdoco" + DateTime.Now.ToString("hhmmssffff");
						SubmitOrderUnmanaged(0, OrderAction.Sell, OrderType.Limit, Contracts, (IBarHigh + (TickOffset*TickSize) + TargetPointsLong), 0, ocoString, "LongProfitTarget");
						SubmitOrderUnmanaged(0, OrderAction.Sell, OrderType.StopMarket, Contracts, 0, SrcBarLow, ocoString, "LongStopLoss");
						LongStopTargetCount = 1;
					}
					else
					{
						// Capped long bracket, measured from the inside high: with MaxStop 35 and
						// 0.01 ticks, IBarHigh 75.20 gives a 75.55 target and a 75.21 - 0.35 =
						// 74.86 stop.
						ocoString = "unmanageexitdoco" + DateTime.Now.ToString("hhmmssffff");
						SubmitOrderUnmanaged(0, OrderAction.Sell, OrderType.Limit, Contracts, (IBarHigh + (MaxStop * TickSize)), 0, ocoString, "LongProfitTarget");
						SubmitOrderUnmanaged(0, OrderAction.Sell, OrderType.StopMarket, Contracts, 0, (IBarHigh + (TickOffset*TickSize)) - (MaxStop * TickSize), ocoString, "LongStopLoss");
						LongStopTargetCount = 1;
					}
			
			//Submit Target & Stops on Sell Short Stop Fill			
			if(shortStopEntry != null && execution.Order == shortStopEntry)
				if(ShortStopTargetCount == 0)
					if (MaxStopSizeShort < LargeStop)
					{
						// Normal short bracket: the target is the entry level minus the risk
						// distance, and the stop sits at the source bar's high. Example: 74.99 -
						// 0.41 = 74.58 target, 75.40 stop.
						ocoString = "unmanageexitdoco" + DateTime.Now.ToString("hhmmssffff");
						SubmitOrderUnmanaged(0, OrderAction.BuyToCover, OrderType.Limit, Contracts, (IBarLow + -(TickOffset*TickSize) -  TargetPointsShort), 0, ocoString, "ShortProfitTarget");
						SubmitOrderUnmanaged(0, OrderAction.BuyToCover, OrderType.StopMarket, Contracts, 0, SrcBarHigh, ocoString, "ShortStopLoss");
						ShortStopTargetCount = 1;
					}
					else
					{
						// Capped short bracket: IBarLow 75.00 gives a 75.00 - 0.35 = 74.65 target
						// and a 74.99 + 0.35 = 75.34 stop.
						ocoString = "unmanageexitdoco" + DateTime.Now.ToString("hhmmssffff");
						SubmitOrderUnmanaged(0, OrderAction.BuyToCover, OrderType.Limit, Contracts, (IBarLow - (MaxStop*TickSize)), 0, ocoString, "ShortProfitTarget");
						SubmitOrderUnmanaged(0, OrderAction.BuyToCover, OrderType.StopMarket, Contracts, 0, (IBarLow + -(TickOffset*TickSize)) + (MaxStop*TickSize), ocoString, "ShortStopLoss");
						ShortStopTargetCount = 1;						
					}
				
			//Keep this at the bottom of OnExecutionUpdate as it resets all the long and short variables.
			if(execution.Name == "LongProfitTarget" || execution.Name == "LongStopLoss" || execution.Name == "ShortProfitTarget" || execution.Name == "ShortStopLoss")
			{			
				//Reset Variables
				longStopEntry = null;
				// Clearing the references lets OnBarUpdate mark inside bars again, and the zeroed
				// counters let the next entry fill receive its own bracket.
				shortStopEntry = null;
				IBarHigh = 0;
		    	IBarLow = 0;
		    	SrcBarHigh = 0;
		    	SrcBarLow = 0;  
		    	LongStopTargetCount = 0;	
		    	ShortStopTargetCount = 0;  	
			}
		}
		
		/// <summary>
		/// Refreshes the entry references on every order event. It drops both references when both
		/// entries are cancelled, such as at SesEndTime2, or when the session-close exit order is
		/// cancelled.
		/// </summary>
		protected override void OnOrderUpdate(Cbi.Order order, double limitPrice, double stopPrice, int quantity, int filled, double averageFillPrice, OrderState orderState, DateTime time, ErrorCode error, string comment)
		{
			// Assign the updated order object to its entry variable
			AssignOrderToVariable(ref order);

			// Clear the entry order variables when both entries are cancelled or when the session close exit is cancelled.
			if (longStopEntry != null && longStopEntry.OrderState == OrderState.Cancelled && shortStopEntry != null && shortStopEntry.OrderState == OrderState.Cancelled || (order.Name == "Exit on session close" && order.OrderState == OrderState.Cancelled))
			{
			// && binds tighter than ||, so this runs either when all four cancelled checks hold
			// together or when the session-close check holds on its own.
			longStopEntry = null;
			shortStopEntry = null;
			}
				
		}		
		
		#region Properties
		/// <summary>
		/// Only the time of day counts; bars from this time through OrEndTime inclusive can be
		/// marked as inside bars and trigger entries.
		/// </summary>
		[NinjaScriptProperty]
		[PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
		[Display(Name="Start Trading", Description="Start Time for Trades", Order=1, GroupName="Active Trading Time")]
		public DateTime OrStartTime
		{ get; set; }
		
		[NinjaScriptProperty]
		[PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
		[Display(Name="End Trading", Description="End Time for Trades", Order=2, GroupName="Active Trading Time")]
		public DateTime OrEndTime
		{ get; set; }
		
		/// <summary>
		/// Session 1 entries need a bar time at or after this and before SesEndTime1; the
		/// background is painted through SesEndTime1 inclusive.
		/// </summary>
		[NinjaScriptProperty]
		[PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
		[Display(Name="Session Start", Description="Start Time for Session 1", Order=1, GroupName="Active Session 1")]
		public DateTime SesStartTime1
		{ get; set; }		
		
		/// <summary>
		/// Every bar after this time resets Session1Count.
		/// </summary>
		[NinjaScriptProperty]
		[PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
		[Display(Name="Session End", Description="End Time for Session 1", Order=2, GroupName="Active Session 1")]
		public DateTime SesEndTime1
		{ get; set; }
		
		[NinjaScriptProperty]
		[PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
		[Display(Name="Session Start", Description="Start Time for Session 2", Order=1, GroupName="Active Session 2")]
		public DateTime SesStartTime2
		{ get; set; }		
		
		/// <summary>
		/// Pending entries are cancelled on the bar stamped exactly at this time; later bars reset
		/// Session2Count and the stored levels.
		/// </summary>
		[NinjaScriptProperty]
		[PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
		[Display(Name="Session End", Description="End Time for Session 2", Order=2, GroupName="Active Session 2")]
		public DateTime SesEndTime2
		{ get; set; }		

		/// <summary>
		/// The brush is kept out of XML; the hidden string property below carries the value when
		/// settings are saved and loaded.
		/// </summary>
		[XmlIgnore]
		[NinjaScriptProperty]
		[Display(Name="Session 1 Color", Description="Color for Session 1", GroupName = "Colors", Order = 1)]
        public Brush S1Color
        {
			get { return s1Color; }
			set { s1Color = value; }
        }
		
        /// <summary>
        /// Converts between the brush and its string form with the Serialize helpers; hidden from
        /// the property grid.
        /// </summary>
        [Browsable(false)]
        public string S1ColorSerialize
        {
			get { return Serialize.BrushToString(S1Color); }
			set { S1Color = Serialize.StringToBrush(value); }
        }
				
		[XmlIgnore]
		[NinjaScriptProperty]
		[Display(Name="Session 2 Color", Description="Color for Session 2", GroupName = "Colors", Order = 2)]
        public Brush S2Color
        {
			get { return s2Color; }
			set { s2Color = value; }
        }
		
        [Browsable(false)]
        public string S2ColorSerialize
        {
			get { return Serialize.BrushToString(S2Color); }
			set { S2Color = Serialize.StringToBrush(value); }
        }		
		
		/// <summary>
		/// Paints inside bars that close above their open.
		/// </summary>
		[XmlIgnore]
		[NinjaScriptProperty]
		[Display(Name="Long Color", Description="Color for Long Entries", GroupName = "Colors", Order = 3)]
        public Brush UpColor
        {
			get { return upColor; }
			set { upColor = value; }
        }
		
        [Browsable(false)]
        public string UpColorSerialize
        {
			get { return Serialize.BrushToString(UpColor); }
			set { UpColor = Serialize.StringToBrush(value); }
        }		
				
		/// <summary>
		/// Paints inside bars that close below their open.
		/// </summary>
		[XmlIgnore]
		[NinjaScriptProperty]
		[Display(Name="Short Color", Description="Color for Short Entries", GroupName = "Colors", Order = 4)]
        public Brush DnColor
        {
			get { return dnColor; }
			set { dnColor = value; }
        }
		
        [Browsable(false)]
        public string DnColorSerialize
        {
			get { return Serialize.BrushToString(DnColor); }
			set { DnColor = Serialize.StringToBrush(value); }
        }			
	    
		
		/// <summary>
		/// Quantity for each entry order and for each target and stop.
		/// </summary>
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		[Display(Name="Contracts", Description="Number of Contracts Traded", Order=1, GroupName="Trade Management")]
		public int Contracts
		{ get; set; }
		
		/// <summary>
		/// Maximum number of entry pairs submitted per session window each day.
		/// </summary>
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		[Display(Name="Trades per Session", Description="Numbers of Trades per Session", Order=2, GroupName="Trade Management")]
		public int TradesPerSession
		{ get; set; }
		

		/// <summary>
		/// Tick threshold: a risk equal to or above it uses the capped bracket.
		/// </summary>
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		[Display(Name="Stop Greater Than Size", Description="If Stop > Than x Ticks Reduce Stop to Max Stop", Order=3, GroupName="Trade Management")]
		public int LargeStop
		{ get; set; }			
		
		/// <summary>
		/// Tick distance for both the target and the stop in the capped bracket.
		/// </summary>
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		[Display(Name="Max Stop", Description="Stop Loss in Ticks", Order=4, GroupName="Trade Management")]
		public int MaxStop
		{ get; set; }			

		/// <summary>
		/// Zero puts the entry stops exactly at the inside bar's high and low; the offset also
		/// shifts the computed risk and targets.
		/// </summary>
		[NinjaScriptProperty]
		[Range(0, int.MaxValue)]
		[Display(Name="Trade Entry Tick Offset", Description="Tick Offset Above High or Below Low for Trade Entry", Order=4, GroupName="Trade Management")]
		public int TickOffset
		{ get; set; }					

		#endregion
		
        /// <summary>
        /// Defaults applied at construction, before SetDefaults runs; the Brush properties above
        /// read and write these fields.
        /// </summary>
        private Brush s1Color = Brushes.LightGray;	
        private Brush s2Color = Brushes.LightGreen;
        private Brush upColor = Brushes.Lime;
        private Brush dnColor = Brushes.Red;
	}
}
