<Form>
  <HiddenField Name="typeid" DataField="typeid" />
  <HiddenField Name="ktypeid" DataField="ktypeid" />
  <HiddenField Name="allowNegativeStock" />
  <TextEdit Name="enName" />
  <DropDownEdit Name="ddlRate" />
  <TextEdit Name="ptypeunits" />
  <NumberEdit Name="Ptypqty" />
  <NumberEdit Name="nqty" DataField="nqty" />
  <NumberEdit Name="LockNumber" />
  <NumberEdit Name="Ptypprice" />
  <NumberEdit Name="Ptyptotal" />
  <PageControl Name="Tab" />
  <TabPage Name="tbstock" />
  <XWGrid Name="gridstock" />
  <TabPage Name="tbstype" />
  <XWGrid Name="gridstype" />
  <TabPage Name="tbgroup" />
  <XWGrid Name="gridgroup" />
  <Button Name="btnOk" Text="doOk" />
  <Button Name="__button1" Text="doExplain" />
</Form>
