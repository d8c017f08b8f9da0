<Form>
  <VBlock Name="Root" />
  <Image Name="khlogo" />
  <DropDownEdit Name="database" DataField="database" />
  <TextEdit Name="name" />
  <PasswordEdit Name="password" DataField="password" />
  <ImageButton Name="__imageButton1" />
</Form>
