<Form>
  <DropDownEdit Name="Balancetype" />
  <TextEdit Name="Balancenum" />
  <DateEdit Name="Balancetime" />
  <NumberEdit Name="countname" />
  <NumberEdit Name="pricname" />
  <NumberEdit Name="totalname" />
  <Button Name="btnAdd" Text="按钮-确定事件" />
</Form>
