<Form>
  <PageControl Name="pControl" />
  <TabPage Name="CardType" />
  <DropDownEdit Name="type" DataField="type" />
  <DropDownEdit Name="priceType" />
  <DropDownEdit Name="priceType1" />
  <DropDownEdit Name="discountmode" DataField="discountmode" />
  <DropDownEdit Name="isstop" />
  <XWSelectorEdit Name="Branch" />
  <CheckBox Name="cbxmMustinputpw" />
  <CheckBox Name="cbxIsAllowAdd" Text="doIsAllowOnChange" />
  <VPanel Name="hp_Money" />
  <XWSelectorEdit Name="Atype2" />
  <XWGrid Name="gridMoney">
    <XWNumberColumn Name="__卍gridMoney卍xWNumberColumn1" />
    <RowDeleteColumn Name="__卍gridMoney卍rowDeleteColumn1" />
    <Column DataField="endmoney" />
    <Column DataField="beginmoney" />
    <Column DataField="givemoney" />
  </XWGrid>
  <TabPage Name="CardMoney" />
  <CheckBox Name="TicketFlag" />
  <CheckBox Name="IsAdd" />
  <CheckBox Name="BirthdayFlag" Text="doBirthdayFlagChange" />
  <NumberEdit Name="BirthdayNum" />
  <NumberEdit Name="defaultscore" DataField="defaultscore" />
  <NumberEdit Name="defaultmoney" DataField="defaultmoney" />
  <XWSelectorEdit Name="Atype" />
  <HPanel Name="hp_dancixiaofeijifen" />
  <RadioButton Name="IntegralType1" Text="doIntegralType" />
  <NumberEdit Name="allConsume" />
  <NumberEdit Name="integral2" />
  <HPanel Name="hp_shangpinjifen" />
  <RadioButton Name="IntegralType2" Text="doIntegralType" />
  <RadioButtonList Name="rbtnPtypeType" />
  <XWSelectorEdit Name="rsOtype" />
  <HiddenField Name="hdOtype" />
  <XWGrid Name="gridPtype">
    <SelectorColumn Name="__卍gridPtype卍selectorColumn1" />
    <SelectorColumn Name="__卍gridPtype卍selectorColumn2" />
    <Column DataField="fcode" />
    <Column DataField="fname" />
    <Column DataField="consumemoney" />
  </XWGrid>
  <NumberEdit Name="otherAllConsume" />
  <NumberEdit Name="otherIntegral" />
  <PageControl Name="pControl1" />
  <XWGrid Name="grid1" />
  <XWGrid Name="grid2" />
  <XWGrid Name="grid3" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
