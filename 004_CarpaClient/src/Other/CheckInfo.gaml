<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <VBlock Name="FormPanle" />
  <HPanel Name="FirstLeft" />
  <GraspLabel Name="PageTitle" />
  <HPanel Name="FirstRight" />
  <HBlock Name="SecondLeft" />
  <GraspXWSelectorEdit Name="Btype" />
  <GraspTextEdit Name="VchCodeEdit" />
  <GraspDateEdit Name="StartDate" />
  <GraspDateEdit Name="EndDate" />
  <GraspButton Name="SearchButton" Text="DoSearchButton" />
  <RadioButtonList Name="RBMode" />
  <DropDownEdit Name="CheckFilter" />
  <HBlock Name="GridBlock1" />
  <XWGrid Name="VchGrid" />
  <HSpacer Name="SecondMid" />
  <HPanel Name="SecongRight" />
  <TextLabel Name="CheckDate" />
  <GraspTextEdit Name="BarCode" />
  <TextLabel Name="Operator" />
  <NumberEdit Name="Number" />
  <HBlock Name="GridBlock2" />
  <XWGrid Name="DetailVchGrid">
    <GraspExpressionTextColumn Name="__卍DetailVchGrid卍graspExpressionTextColumn1" />
    <Column DataField="checkedqty" />
    <Column DataField="qty" />
    <Column DataField="diffqty" />
  </XWGrid>
  <HPanel Name="BottomLeft" />
  <GraspButton Name="BtnVCH" Text="DoBtnVCH" />
  <GraspButton Name="Help" Text="DoHelp" />
  <GraspButton Name="BtnClear" Text="DoBtnClear" />
  <GraspButton Name="BtnSave" Text="DoBtnSave" />
  <GraspCancelButton Name="Close" />
</Form>
