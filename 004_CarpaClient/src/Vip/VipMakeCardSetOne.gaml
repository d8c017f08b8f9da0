<Form>
  <XWSelectorEdit Name="VipType" />
  <DropDownEdit Name="state" />
  <TextEdit Name="discount" />
  <Button Name="btnOk" Text="The mode field picks between an add and an edit save" />
</Form>
