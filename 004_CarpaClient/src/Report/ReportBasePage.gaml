<Form>
  <TextLabel Name="PageTitle" />
  <Label Name="LabTitle" />
  <VPanel Name="FormPanle" />
  <HPanel Name="FirstLeft" />
  <HPanel Name="FirstRight" />
  <HPanel Name="SecondLeft" />
  <HPanel Name="SecongRight" />
  <HPanel Name="ThirdLeft" />
  <HPanel Name="ThirdRight" />
  <HPanel Name="FourthLeft" />
  <GraspBaseInfoTreeView Name="BaseInfoTreeView" />
  <HSpacer Name="BaseInfoTreeSpacer" />
  <GridBlock Name="GridBlock" />
  <GraspGrid Name="Grid" />
  <GraspGrid Name="Grid2" />
  <HPanel Name="BottomFirst" />
  <HPanel Name="BottomLeft" />
  <HPanel Name="BottomRightLeft" />
  <HPanel Name="BottomRightRight" />
  <Button Name="Screening" />
  <Button Name="Help" />
  <Button Name="Close" />
  <Button Name="Print" />
  <ReportAction Name="PrintReport" />
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <TextLabel Name="searchTime" DataField="searchTime" />
  <GraspXWSelectorEdit Name="Btype" DataField="Btype" />
  <Button Name="btnStop" />
  <GraspButton Name="delButton" />
  <TextLabel Name="PtypeLable" DataField="PtypeLable" />
  <TextLabel Name="DtypeLable" DataField="DtypeLable" />
  <GraspXWSelectorEdit Name="Rtype" DataField="Rtype" />
  <DropDownEdit Name="KpMode" DataField="KpMode" />
  <DropDownEdit Name="BillType" DataField="BillType" />
  <DropDownEdit Name="RedFilter" DataField="RedFilter" />
  <CheckBox Name="ToInt" DataField="ToInt" />
  <TextLabel Name="Total" DataField="Total" />
  <TextLabel Name="SearchTime" DataField="SearchTime" />
  <TextLabel Name="BtypeName" DataField="BtypeName" />
  <GraspButton Name="Del" />
  <GraspButton Name="Modify" />
  <TextLabel Name="EtypeLable" DataField="EtypeLable" />
  <DropDownEdit Name="quickConfigFilter" DataField="quickConfigFilter" />
  <GraspButton Name="MonComp" />
  <GraspButton Name="OneWareAnaly" />
  <DropDownEdit Name="AuditStatus" DataField="AuditStatus" />
  <GraspDropDownEdit Name="Status" DataField="Status" />
  <TextLabel Name="BtypeLable" DataField="BtypeLable" />
  <TextLabel Name="KtypeLable" DataField="KtypeLable" />
  <TextLabel Name="Etype" DataField="Etype" />
  <TextLabel Name="Dtype" DataField="Dtype" />
  <TextLabel Name="Subsection" DataField="Subsection" />
  <TextLabel Name="Interval" DataField="Interval" />
  <GraspButton Name="RefSend" />
  <GraspButton Name="ViewHistory" />
  <GraspDateEdit Name="Date" DataField="Date" />
</Form>
