<Form>
  <DropDownEdit Name="xmdrp" />
  <DropDownEdit Name="sjdrp" DataField="sjdrp" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="DoshowPicture" />
</Form>
