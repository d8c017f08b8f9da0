<Form>
  <HiddenField Name="stypeisvisible" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="stypeid" DataField="stypeid" />
  <DropDownEdit Name="Fyear" />
  <RadioButton Name="rdoTime" Text="rdoQCheck" />
  <DropDownEdit Name="dropForm" />
  <DropDownEdit Name="dropTo" />
  <RadioButton Name="rdoDate" Text="rdoDCheck" />
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <XWSelectorEdit Name="cid" />
  <XWSelectorEdit Name="VoucherType" />
  <TextEdit Name="txtsummary" />
  <XWSelectorEdit Name="accFullName" />
  <NumberEdit Name="txtFrom" />
  <NumberEdit Name="txtTo" />
  <DropDownEdit Name="dropDebitOrCreditA" />
  <NumberEdit Name="txtoriginalA" />
  <DropDownEdit Name="dropAndOrA" />
  <NumberEdit Name="txtoriginalB" />
  <DropDownEdit Name="dropDebitOrCreditB" />
  <NumberEdit Name="txtoriginalC" />
  <DropDownEdit Name="dropAndOrB" />
  <NumberEdit Name="txtoriginalD" />
  <RadioButton Name="rdoUnCheck" />
  <RadioButton Name="rdoChecked" />
  <RadioButton Name="rdoCheckAll" />
  <RadioButton Name="rdoUnPostAccount" />
  <RadioButton Name="rdoPostAccount" />
  <RadioButton Name="rdoPostAll" />
  <RadioButton Name="rdoVoucherType" />
  <RadioButton Name="rdoBillType" />
  <XWGrid Name="OrderListGrid">
    <DropDownColumn Name="__卍OrderListGrid卍dropDownColumn1" />
  </XWGrid>
  <Button Name="btnTop" Text="列表操作" />
  <Button Name="btnDown" Text="doLineDown" />
  <VPanel Name="SelectorList" />
  <XWSelectorEdit Name="stype1" />
  <XWSelectorEdit Name="SDepartment" />
  <XWSelectorEdit Name="SStaf" />
  <XWSelectorEdit Name="Scustomerc" />
  <XWSelectorEdit Name="Assist05" />
  <XWSelectorEdit Name="Assist06" />
  <XWSelectorEdit Name="Assist07" />
  <XWSelectorEdit Name="Assist08" />
  <XWSelectorEdit Name="Assist09" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
