<Form>
  <HiddenField Name="btypelx" />
  <HiddenField Name="BillTypeListName" />
  <HiddenField Name="BillTypeListType" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <PageControl Name="tbControl" />
  <VPanel Name="tb1" />
  <XWSelectorEdit Name="billTypeName" />
  <DateEdit Name="tstartdate" />
  <DateEdit Name="tenddate" />
  <HPanel Name="HStype" />
  <XWSelectorEdit Name="stypeFullName" />
  <HPanel Name="TransferInStype" />
  <XWSelectorEdit Name="stypeidin" DataField="stypeidin" />
  <HPanel Name="dealpanel" />
  <XWSelectorEdit Name="dealFullName" />
  <XWSelectorEdit Name="btypeFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <DateEdit Name="checkedate_s" />
  <TimeEdit Name="checketime_s" />
  <DateEdit Name="checkedate_e" />
  <TimeEdit Name="checketime_e" />
  <DateEdit Name="posttimedate_s" />
  <TimeEdit Name="posttimetime_s" />
  <DateEdit Name="posttimedate_e" />
  <TimeEdit Name="posttimetime_e" />
  <HPanel Name="ktypepanel" />
  <XWSelectorEdit Name="ktypeFullName" />
  <HPanel Name="rk" />
  <XWSelectorEdit Name="ktypeFullName1" />
  <XWSelectorEdit Name="dtypeFullName" />
  <SpeedButton Name="showSelect" Text="显示/隐藏更多条件" />
  <VPanel Name="SelectPanel" />
  <XWSelectorEdit Name="updateEtypeFullName" />
  <XWSelectorEdit Name="passEtypeFullName" />
  <HPanel Name="ptypecategorypanel" />
  <XWSelectorEdit Name="ptypecategory" />
  <HPanel Name="ptypepanel" />
  <XWSelectorEdit Name="ptypeFullName" />
  <TextEdit Name="kcsp" />
  <XWSelectorEdit Name="atypeFullName" />
  <TextEdit Name="printcount" />
  <XWSelectorEdit Name="areaFullName" />
  <TextEdit Name="mxComment" />
  <HPanel Name="jepanel" />
  <NumberEdit Name="mintotal" />
  <NumberEdit Name="maxtotal" />
  <DropDownEdit Name="yh" />
  <VPanel Name="hykpanel" />
  <DropDownEdit Name="hy" />
  <DropDownEdit Name="price" />
  <NumberEdit Name="pricevalue" />
  <HPanel Name="zkpanel" />
  <DropDownEdit Name="discount" />
  <NumberEdit Name="discountvalue" />
  <DropDownEdit Name="tax" />
  <NumberEdit Name="taxvalue" />
  <HPanel Name="ydhpanel" />
  <TextEdit Name="WayBillcode" />
  <TextEdit Name="Tel" />
  <HPanel Name="bzfspanel" />
  <TextEdit Name="PackWay" />
  <TextEdit Name="GoodsNumber" DataField="GoodsNumber" />
  <HPanel Name="TransferHPanel" />
  <DropDownEdit Name="TransferType" />
  <RadioButtonList Name="NoRedword" />
  <RadioButtonList Name="NoVoucher" />
  <HPanel Name="vchtemplate" />
  <RadioButtonList Name="pzmb" />
  <HPanel Name="choosecondition" />
  <CheckBox Name="vocherDown" Text="凭证下载" />
  <CheckBox Name="showcostbill" />
  <HPanel Name="vochercreate" />
  <RadioButton Name="vt" />
  <RadioButton Name="vt1" />
  <RadioButton Name="vt2" />
  <RadioButtonList Name="IsCWCheck" />
  <XWGrid Name="OrderListGrid" />
  <Button Name="btnTop" Text="doLineTop" />
  <Button Name="btnDown" Text="doLineDown" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="确定" />
</Form>
