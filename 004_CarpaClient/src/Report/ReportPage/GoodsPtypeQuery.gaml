<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <VBlock Name="FormPanle" />
  <HPanel Name="FirstLeft" />
  <GraspLabel Name="PageTitle" />
  <HPanel Name="FirstRight" />
  <HPanel Name="SecondLeft" />
  <HPanel Name="SecongRight" />
  <PageControl Name="PageControl" />
  <GraspXWSelectorEdit Name="Ptype" />
  <TextLabel Name="StockCount" />
  <HBlock Name="GridBlock" />
  <GraspGrid Name="Grid" />
  <GraspXWSelectorEdit Name="Btype" />
  <NumberEdit Name="ViewNumber" />
  <TextLabel Name="ReceiveTotal" />
  <HBlock Name="GridBlock1" />
  <GraspGrid Name="Grid1" />
  <HPanel Name="BottomFirst" />
  <HPanel Name="BottomLeft" />
  <GraspButton Name="PtypeBut" Text="DoPtypeBut" />
  <GraspButton Name="BuyDetail" Text="DoBuyDetail" />
  <GraspButton Name="SaleDetail" Text="DoSaleDetail" />
  <GraspButton Name="PtypeDistribute" Text="DoPtypeDistribute" />
  <GraspButton Name="KtypeDetail" Text="DoKtypeDetail" />
  <HPanel Name="BottomRightLeft" />
  <GraspButton Name="Help" Text="DoHelp" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspCancelButton Name="Close" />
  <HPanel Name="BottomRightRight" />
</Form>
