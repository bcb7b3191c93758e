/*
 * Forwards travel-advance requests to the MarsDB held in mars and returns its results unchanged:
 * advance entries, advance settlements with challan details, and per-journey annexure rows.
 * Lookups for grids and dropdowns come back as DataSet, DataTable or open SqlDataReader objects,
 * and the caller reads and disposes the readers. No method checks amounts or duplicates here.
 * Settlements have two insert paths: TourAdvanceSettlementInsert takes gross, advance and net
 * amounts and returns nothing, while TourAdvanceSettlementIns takes only the advance amount plus
 * bill fields and returns a bool.
 */
namespace bravoDor.BusinessRules {
    using System.Data;
    using bravoDor.DataAccess;
    using System.Data.SqlClient;

    public class MarsBZ
    {
        #region Members
        MarsDB mars = new MarsDB();
        #endregion

        public MarsBZ(){}

        //For TA ADVANCE
		//To Fill GPF and Net Applicable amount into Grid(for TAAdvance)
		public DataSet GetTourAdvanceDesc(long TokenNo)
		{
			return mars.GetTourAdvanceDesc(TokenNo);
		}
		//To Fill GrossAmount,AdvAmount and NetAmount into Grid(for TAAdvance Settlement)
		public DataSet GetTourAdvanceSettlement(long TokenNo)
		{
			return mars.GetTourAdvanceSettlement(TokenNo);
		}
		//To Check AdvanceAmount Availability And retrieve Amount
		public string GetTourAdvanceAmt(long TokenNo, string Gpfno, string Gpfsuffix)
		{
			return mars.GetTourAdvanceAmt(TokenNo, Gpfno, Gpfsuffix);
		}
		//To Fill Gpfsuffix
		public SqlDataReader GetGpfSuffix()
		{
			return mars.GetGpfSuffix();
		}
		//Insert TAAdvance
		public bool TourAdvanceIns(long TokenNo, string GpfNo, string GpfSuffix, long Amount)
		{
			return mars.TourAdvanceIns(TokenNo, GpfNo, GpfSuffix, Amount);
		}
		//Insert TAAdvanceSettlement
		public void TourAdvanceSettlementInsert(long TokenNo, string GPFNo, string GpfSuffix,long AdvTokenNo,long GrossAmount,long AdvAmount,long NetAmount,string ChallanNo, long ChallanAmount, string ChallanDate,string Dtofcompletion, string DtbillSubmission)
		{
			// GrossAmount, AdvAmount and NetAmount pass through as given, and nothing here checks
			// that net equals gross minus advance. For example, 5000, 2000 and 4000 reach MarsDB
			// unchanged. Because the method is void, a failure surfaces only as an exception.
			mars.TourAdvanceSettlementInsert(TokenNo, GPFNo, GpfSuffix, AdvTokenNo, GrossAmount, AdvAmount, NetAmount, ChallanNo, ChallanAmount, ChallanDate, Dtofcompletion, DtbillSubmission);
		}
		//Update TAAdvance
		public bool TourAdvanceUpd(long TokenNo, string GpfNo, string GpfSuffix, long Amount)
		{
			return mars.TourAdvanceUpd(TokenNo, GpfNo, GpfSuffix, Amount);
		}
		//Delete TAAdvance
		public bool TourAdvanceDel(long TokenNo, string GpfNo, string GpfSuffix)
		{
			// Keyed by token number, GPF number and suffix together.
			return mars.TourAdvanceDel(TokenNo, GpfNo, GpfSuffix);
		}
		//Delete TAAdvanceSettlement for update and delete(New procedure)
		public bool TourAdvanceSettlementDelNew(long TokenNo, string GpfNo, string GpfSuffix)
		{
			// Takes the token number, GPF number and suffix, while TourAdvanceSettlementDel below
			// takes the token number alone.
			return mars.TourAdvanceSettlementDelNew(TokenNo, GpfNo, GpfSuffix);
		}

		//Insert TAAdvance
		public bool TourAdvanceBrIns(long TokenNo, string GpfNo, string GpfSuffix, string SanctionOrder, string SanctionDate, string billSub1, string billSub2, short UserTypeId, string UserID)
		{
			// Differs from TourAdvanceIns by carrying sanction and bill-submission fields instead
			// of an amount.
			return mars.TourAdvanceBrIns(TokenNo, GpfNo, GpfSuffix, SanctionOrder, SanctionDate, billSub1, billSub2, UserTypeId, UserID);
		}
		//Get
		public SqlDataReader TaGet(long TokenNo)
		{
			return mars.TaGet(TokenNo);
		}
		//Delete TAAdvanceSettlement
		public bool TourAdvanceSettlementDel(long TokenNo)
		{
			return mars.TourAdvanceSettlementDel(TokenNo);
		}
		//To Fill Yes/No into dropdowns
		public SqlDataReader GetYesNo()
		{
			return mars.GetYesNo();
		}


		//Insert TAAdvanceSettlement
		public bool TourAdvanceSettlementIns(long TokenNo, string GPFNo, string GpfSuffix, long AdvAmount, string ChallanNo, long ChallanAmount, string ChallanDate, string billSub1, string billSub2, short UserTypeId, string UserID)
		{
			return mars.TourAdvanceSettlementIns(TokenNo, GPFNo, GpfSuffix, AdvAmount, ChallanNo, ChallanAmount, ChallanDate, billSub1, billSub2, UserTypeId, UserID);
		}
		//Update TAAdvanceSettlement
		public bool TourAdvanceSettlementUpt(long TokenNo, string GPFNo, string GpfSuffix, long AdvAmount, string ChallanNo, long ChallanAmount, string ChallanDate, string billSub1, string billSub2, short UserTypeId, string UserID)
		{
			return mars.TourAdvanceSettlementUpt(TokenNo, GPFNo, GpfSuffix, AdvAmount, ChallanNo, ChallanAmount, ChallanDate, billSub1, billSub2, UserTypeId, UserID);
		}
		//Get
		public SqlDataReader TourAdvanceSettlementGet(long tokenNo)
		{
			return mars.TourAdvanceSettlementGet(tokenNo);
		}

        //TAAnnexure
        //Insert TAAnnexure
        public void DetailTAAnnexureIns(long TokenNo, string GpfNumber, string GpfSuffix, int Bpay, string ScaleofPay, string DepStation, string DepDate, string DepTime, string ArrStation, string ArrDate, string ArrTime, string Purpose, string KindOfJourney, string NoofKm, string TrainClass, int NoofFares, int RailAmount, int BusFare, int RoadOrdRate, int RoadOtherRate, int DANoofDays, int DARate, int DAAmount, int IncidentalCharge, int TerminalCharge, int GrandTotal, string Remarks)
        {
            // The twenty-seven arguments pass by position in an order shared with
            // DetailTAAnnexureUpt, and many neighbours are both int or both string, so a
            // misordered change still compiles. DAAmount and GrandTotal are taken as given, not
            // computed here; for example, DANoofDays 3 and DARate 200 are not multiplied into
            // DAAmount.
            mars.DetailTAAnnexureIns(TokenNo, GpfNumber, GpfSuffix, Bpay, ScaleofPay, DepStation, DepDate, DepTime, ArrStation, ArrDate, ArrTime, Purpose, KindOfJourney, NoofKm, TrainClass, NoofFares, RailAmount, BusFare, RoadOrdRate, RoadOtherRate, DANoofDays, DARate, DAAmount, IncidentalCharge, TerminalCharge, GrandTotal, Remarks);
        }
        //Update TAAnnexure
        public void DetailTAAnnexureUpt(long TokenNo, string GpfNumber, string GpfSuffix, int Bpay, string ScaleofPay, string DepStation, string DepDate, string DepTime, string ArrStation, string ArrDate, string ArrTime, string Purpose, string KindOfJourney, string NoofKm, string TrainClass, int NoofFares, int RailAmount, int BusFare, int RoadOrdRate, int RoadOtherRate, int DANoofDays, int DARate, int DAAmount, int IncidentalCharge, int TerminalCharge, int GrandTotal, string Remarks)
        {
            // Same argument order as DetailTAAnnexureIns, and likewise void, so a failure surfaces
            // only as an exception from MarsDB.
            mars.DetailTAAnnexureUpt(TokenNo, GpfNumber, GpfSuffix, Bpay, ScaleofPay, DepStation, DepDate, DepTime, ArrStation, ArrDate, ArrTime, Purpose, KindOfJourney, NoofKm, TrainClass, NoofFares, RailAmount, BusFare, RoadOrdRate, RoadOtherRate, DANoofDays, DARate, DAAmount, IncidentalCharge, TerminalCharge, GrandTotal, Remarks);
        }
		//Get
		public DataTable DetailTAAnnexureGet(long TokenNo)
		{
            return mars.DetailTAAnnexureGet(TokenNo);
		}
		//To Fill ScaleofPay into dropdowns
		public DataTable FillScaleofPay()
		{
            return mars.FillScaleofPay();
		}
		//Delete DetailTAAnnexure
		public void DetailTAAnnexureDel(long TAAnnexureid)
		{
            // Keyed by a single annexure id rather than by the token number that the insert,
            // update and get methods use.
            mars.DetailTAAnnexureDel(TAAnnexureid);
		} 
    }
}
