<Form>
  <HiddenField Name="btypelx" />
  <HiddenField Name="BillTypeListName" />
  <HiddenField Name="BillTypeListType" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="billTypeName" />
  <DateEdit Name="tstartdate" />
  <DateEdit Name="tenddate" />
  <HPanel Name="Hstype" />
  <XWSelectorEdit Name="stype" DataField="stype" />
  <HPanel Name="TransferInStype" />
  <XWSelectorEdit Name="stypeidin" DataField="stypeidin" />
  <XWSelectorEdit Name="etypeFullName" />
  <XWSelectorEdit Name="dtypeFullName" />
  <HPanel Name="dealpanel" />
  <XWSelectorEdit Name="dealFullName" />
  <HPanel Name="btypepanel" />
  <XWSelectorEdit Name="btypeFullName" />
  <HPanel Name="ktypepanel" />
  <XWSelectorEdit Name="ktypeFullName" />
  <HPanel Name="rk" />
  <XWSelectorEdit Name="ktypeFullName1" />
  <HPanel Name="ptypecategorypanel" />
  <XWSelectorEdit Name="ptypecategory" />
  <TextEdit Name="mxComment" />
  <HPanel Name="kcsppanel" />
  <TextEdit Name="kcsp" />
  <XWSelectorEdit Name="atypeFullName" />
  <HPanel Name="jepanel" />
  <NumberEdit Name="mintotal" DataField="mintotal" />
  <NumberEdit Name="maxtotal" DataField="maxtotal" />
  <DropDownEdit Name="yh" />
  <VPanel Name="hykpanel" />
  <DropDownEdit Name="hy" />
  <DropDownEdit Name="price" DataField="price" />
  <NumberEdit Name="pricevalue" DataField="pricevalue" />
  <HPanel Name="spzkpanel" />
  <DropDownEdit Name="discount" DataField="discount" />
  <NumberEdit Name="discountvalue" DataField="discountvalue" />
  <DropDownEdit Name="tax" DataField="tax" />
  <NumberEdit Name="taxvalue" DataField="taxvalue" />
  <HPanel Name="TransferHPanel" />
  <DropDownEdit Name="TransferType" />
  <XWGrid Name="OrderListGrid" />
  <Button Name="btnTop" Text="doLineTop" />
  <Button Name="btnDown" Text="doLineDown" />
  <Button Name="defaultScheme" />
  <Button Name="aa" Text="进入保存流程" />
</Form>
