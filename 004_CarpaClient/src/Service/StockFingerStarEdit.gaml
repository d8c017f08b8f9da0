<Form>
  <HiddenField Name="ptypeid" DataField="ptypeid" />
  <HiddenField Name="ktypeid" DataField="ktypeid" />
  <HiddenField Name="goodsOrder" DataField="goodsOrder" />
  <HiddenField Name="type" DataField="type" />
  <HiddenField Name="allowNegativeStock" />
  <NumberEdit Name="Ptypqty" />
  <NumberEdit Name="Ptypprice" />
  <NumberEdit Name="Ptyptotal" />
  <HPanel Name="producedatePannel" />
  <HPanel Name="validdatePannel" />
  <TextEdit Name="goodsnumber" />
  <Button Name="btnOk" Text='处理 “确定" 的单击事件' />
</Form>
