<Form>
  <HiddenField Name="inicanmodify" />
  <HiddenField Name="allowNegativeStock" />
  <HiddenField Name="ptypeId" />
  <DropDownEdit Name="ddlRate" />
  <TextEdit Name="ptypeunits" />
  <NumberEdit Name="Ptypqty" />
  <NumberEdit Name="nqty" />
  <Button Name="btnOk" Text="doOk" />
</Form>
