<Form>
  <HiddenField Name="h0" />
  <HiddenField Name="h1" />
  <HiddenField Name="h2" />
  <HiddenField Name="h3" />
  <HiddenField Name="h4" />
  <HiddenField Name="h5" />
  <HiddenField Name="h6" />
  <HiddenField Name="h7" />
  <HiddenField Name="h8" />
  <HiddenField Name="h9" />
  <HiddenField Name="h10" />
  <Button Name="Noneinstockhit" Text="A button's Tag is its alarm id" />
  <Button Name="Noneoutstockhit" Text="A button's Tag is its alarm id" />
  <Button Name="gatheringhit" Text="A button's Tag is its alarm id" />
  <Button Name="payhit" Text="A button's Tag is its alarm id" />
  <Button Name="upstockhit" Text="A button's Tag is its alarm id" />
  <Button Name="downstockhit" Text="A button's Tag is its alarm id" />
  <Button Name="saleorderhit" Text="A button's Tag is its alarm id" />
  <Button Name="buyorderhit" Text="A button's Tag is its alarm id" />
  <Button Name="ptypebzqhit" Text="A button's Tag is its alarm id" />
  <Button Name="ptypejxqhit" Text="A button's Tag is its alarm id" />
  <Button Name="btypealarmhit" Text="桌面往来通知设置" />
  <Button Name="arapaccounthit" Text="showarapAccount" />
  <CloseButton Name="btnClose" />
</Form>
